using System;
using System.Reflection;
using log4net;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Consts;
using PMSTBZiXinBiao.SocialSecurity.View;

namespace PMSTBZiXinBiao
{
    /// <summary>
    /// Bundle entry point: registers the credit-record module and the project-team module under
    /// their tokens, so the bid console can open them for a node.
    /// </summary>
    public class BundleActivator : IBundleActivator
    {
        public static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static IBundleContext BundleContext;

        public void Start(IBundleContext context)
        {
            // Stored first, because GetModuleSvr and the view models read this static context.
            BundleContext = context;
            RegisterModule();
        }

        private void RegisterModule()
        {
            RegisterModule(PmsConsts.TokenModuleZiXinBiao, typeof(MainWindow));
            RegisterModule(PmsConsts.InputSocialText, typeof(CreSocialSecurityView));
        }

        public static void RegisterModule(string token, Type type)
        {
            // Without a module service the registration is skipped, as in the other bundles.
            GetModuleSvr()?.RegisterModule(token, type);
        }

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
