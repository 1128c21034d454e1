using System;
using log4net;
using PMSCommonApi.System;
using PMSFramework.Core;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Consts;
using SolraTra.Template;
using SolraTra.View;

namespace SolraTra
{
    /// <summary>
    /// Registers the review-flow editor's modules with the platform and its step editors with the
    /// user-control service.
    /// </summary>
    public class BundleActivator : IBundleActivator
    {
        public static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static IBundleContext BundleContext;

        /// <summary>
        /// 招标工程的临时目录（评审配置与方法库所在）
        /// </summary>
        public static string prjTemporaryDir;

        /// <summary>
        /// 招标工程的保存文件
        /// </summary>
        public static string prjSaveFileName;

        /// <summary>
        /// 评审步骤编辑模块（按模块上下文的 SubjectRef 打开评审步骤）
        /// </summary>
        public static readonly string TokenModuleReview = "评审步骤";

        public void Start(IBundleContext context)
        {
            // Stored before registering, because GetModuleSvr reads this static context.
            BundleContext = context;
            RegisterModule(TokenModuleReview, typeof(MainWindow));
            RegisterModule(PmsConsts.NodeTokenPbMtd, typeof(PBBFView));

            var userControlService = new UserControlService();
            userControlService.RegisterModule(nameof(FlowStep), typeof(FlowStep));
            userControlService.RegisterModule(nameof(FlowStepScore), typeof(FlowStepScore));
            userControlService.RegisterModule(nameof(FlowStepTj), typeof(FlowStepTj));
            context.RegisterService<IUserControlServer>(userControlService);
        }

        public static void RegisterModule(string token, Type type)
        {
            var moduleSvr = GetModuleSvr();
            // If the host exposes no module service, registration is skipped without error.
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
