/*
 * Plugs the PDF viewer into the host platform. When the bundle starts, the context it receives is
 * kept in a static field, and the PdfViewer view type is registered with the platform module
 * service under the viewer's module token. Other classes reuse the stored context and the shared
 * logger.
 */
using System;
using System.Reflection;
using log4net;
using PMSFramework.Core;
using PMSPlatFrameWork.ui;
using PMSPDFViewer.Views;
using PMSCommonApi.PDF;

namespace PMSPDFViewer
{
    public class BundleActivator : IBundleActivator
    {
        public static IBundleContext BundleContext = null;

        public static readonly ILog Log =
     LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Start must have run first, because this reads the static BundleContext.
        /// </summary>
        public static IPlatformModuleService GetModuleSvr()
        {
            var serviceReference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(serviceReference);
        }

        public static void RegisterModule()
        {
            RegisterModule(PdfViewerUtils.StrModuleToken, typeof(PdfViewer));
        }

        public static void RegisterModule(String token, Type type)
        {
            IPlatformModuleService service = BundleActivator.GetModuleSvr();
            // If the platform offers no module service, registration is skipped silently.
            if (service != null)
            {
                service.RegisterModule(token, type);
            }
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
