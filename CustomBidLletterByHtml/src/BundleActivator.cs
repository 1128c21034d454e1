/*
 * Registers this bundle's main window with the platform's module service when the bundle starts.
 * Start stores the context in a static field that GetModuleSvr reads, so Start must run before any
 * static RegisterModule call.
 */
using System;
using System.Reflection;
using log4net;
using PMSFramework.Core;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Consts;

namespace CustomBidLletterByHtml
{
    public class BundleActivator : IBundleActivator
    {
        public static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by the static helpers below and null until Start has run.
        /// </summary>
        public static IBundleContext BundleContext;
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            RegisterModule();
        }

        private void RegisterModule()
        {
            RegisterModule(PmsConsts.TokenModuleTbh, typeof(MainWindow));
        }
        public static void RegisterModule(string token, Type type)
        {
            var moduleSvr = GetModuleSvr();
            // If the platform returns no module service, registration is skipped without an error.
            moduleSvr?.RegisterModule(token, type);
        }


        public static IPlatformModuleService GetModuleSvr()
        {
            var sref = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(sref);
        }



        public void Stop(IBundleContext context)
        {

        }
    }
}
