/*
 * Registers the PDF print view with the platform's module service when the bundle starts. Start
 * stores the bundle context in a static field that GetModuleSvr reads, so Start must run before
 * any static RegisterModule or GetModuleSvr call.
 */
using System;
using System.Windows;
using PMSFramework.Core;
using ServiceContract.drarolia.Consts;
using PMSPlatFrameWork.ui;
using PMSTBPDFPrint.View;

namespace PMSTBPDFPrint {
    public class BundleActivator : IBundleActivator {
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static IBundleContext BundleContext;

        public void Start(IBundleContext context) {
            BundleContext = context;
            RegisterModule();
        }

        private void RegisterModule() {
            RegisterModule(PmsConsts.PdfPrintModel, typeof(PDFPrint));
        }

        public static void RegisterModule(string token, Type type) {
            // When the module service resolves to null, the null-conditional call skips
            // registration without raising an error.
            GetModuleSvr()?.RegisterModule(token, type);
        }

        /// <summary>
        /// 获取模块服务对象
        /// </summary>
        /// <returns></returns>
        public static IPlatformModuleService GetModuleSvr() {
            var sr = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(sr);
        }

        public void Stop(IBundleContext context) {
        }

    }
}
