/*
 * Starts and stops the PDF reader bundle. Start keeps the context in a static field and publishes
 * two separate PdfContextFactory instances. It then looks up the platform module service and
 * registers PdfReaderPelviVel under the token "PDFReader". Stop withdraws both factory
 * registrations.
 */
using System;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;

namespace PDFReader.PelviVel
{
    /// <summary>
    /// Bundle entry point: publishes the PDF context factory twice, once by interface type and once
    /// under the key "PelviVel", then registers the reader module.
    /// </summary>
    public class BundleActivator : IBundleActivator
    {
        /// <summary>
        /// Shared logger; PdfReaderPelviVel and PelviVel write their error output through it.
        /// </summary>
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private IServiceRegistration _serviceRegistration;
        private IServiceRegistration _serviceRegistration2;
        /// <summary>
        /// Set only by Start, and read by GetModuleSvr, so Start must run before any RegisterModule
        /// call.
        /// </summary>
        public static IBundleContext BundleContext;
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            _serviceRegistration = context.RegisterService<PMSCommonApi.PDF.IPdfContextFactory>(new PdfContextFactory());
            _serviceRegistration2 = context.RegisterService("PelviVel", new PdfContextFactory());
            RegisterModule();
        }

        public static IPlatformModuleService GetModuleSvr()
        {
            var reference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(reference);
        }
        public static void RegisterModule()
        {
            RegisterModule("PDFReader", typeof(PdfReaderPelviVel));
        }

        public static void RegisterModule(string token, Type type)
        {
            var moduleSvr = GetModuleSvr();
            // If the platform returns no module service, registration is skipped without an error.
            moduleSvr?.RegisterModule(token, type);
        }


        public void Stop(IBundleContext context)
        {
            // Both fields are assigned only in Start, so Stop relies on Start having completed
            // first.
            _serviceRegistration.Unregister();
            _serviceRegistration2.Unregister();
        }
    }
}
