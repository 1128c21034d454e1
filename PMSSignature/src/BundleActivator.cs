/*
 * Plugs the signature module into the host platform. When the bundle starts, the context it
 * receives is stored in a static field, and MainWindow is registered under the signature-model
 * token through the platform module service looked up from that context. Stop does nothing.
 */
using System;
using log4net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using log4net.Config;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia.Consts;

namespace PMSSignature
{
    public class BundleActivator : IBundleActivator
    {
        public static readonly ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);  //注意这里的参数
        public static IBundleContext BundleContext;
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            RegisterModule();
        }

        private void RegisterModule()
        {
            RegisterModule(PmsConsts.SignatureModel, typeof(MainWindow));
        }

        public static void RegisterModule(String token, Type type)
        {
            IPlatformModuleService platformModuleSvr = BundleActivator.GetModuleSvr();
            // The null-conditional call skips registration without error when the service lookup
            // returns null.
            platformModuleSvr?.RegisterModule(token, type);
        }

        /// <summary>
        /// Start must run first, because BundleContext is null until then.
        /// </summary>
        public static IPlatformModuleService GetModuleSvr()
        {
            IServiceReference reference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(reference);
        }

        public void Stop(IBundleContext context)
        {
        }
    }
}
