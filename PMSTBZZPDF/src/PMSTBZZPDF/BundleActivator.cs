/*
 * Registers one PDF view type under three module tokens with the platform module service when the
 * bundle starts. Start must store the bundle context first, because every service lookup reads the
 * static BundleContext. Stop undoes nothing, so the registrations are left in place.
 */
using System;
using System.Reflection;
using log4net;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using PMSTBZZPDF.View;

namespace PMSTBZZPDF
{
    public class BundleActivator : IBundleActivator
    {
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static IBundleContext BundleContext;

        /// <summary>
        /// Looks up the platform module service through the stored context. Calling it before Start
        /// has set BundleContext would dereference null.
        /// </summary>
        public static IPlatformModuleService GetModuleSvr()
        {
            IServiceReference serviceReference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(serviceReference);
        }

        /// <summary>
        /// 注册模块
        /// </summary>
        public static void RegisterModule()
        {
            // The PDF, document and Bzsm tokens all map to the same view type, so each opens a
            // TBPDFView.
            RegisterModule(PmsConsts.TokenModulePdf, typeof(TBPDFView));
            RegisterModule(PmsConsts.TokenModuleDoc, typeof(TBPDFView));
            RegisterModule(PmsConsts.TokenModuleBzsm, typeof(TBPDFView));
        }
        public static void RegisterModule(string token, Type type)
        {
            IPlatformModuleService mdsvr = GetModuleSvr();
            // When the lookup yields no service, the registration is skipped without an error.
            mdsvr?.RegisterModule(token, type);
        }

        public void Start(IBundleContext context)
        {
            BundleContext = context;
            RegisterModule();
        }

        public void Stop(IBundleContext context)
        {
            
        }
    }
}
