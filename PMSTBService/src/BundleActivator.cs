/*
 * Connects this assembly's bid-file services to the framework's bundle lifecycle. Start keeps the
 * context in a static field and registers a data-context builder and a console builder. The static
 * helpers then resolve the module service and the main window through that same context.
 */
using System.Reflection;
using System.Windows;
using log4net;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
 
using ServiceContract.drarolia;
 
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.Public;
 
using WPF.PMSUI.views;

namespace PMSTBService
{
    public class BundleActivator:IBundleActivator
    {
        /// <summary>
        /// Shared by every class in this assembly. It stays null until Start runs, so GetModuleSvr,
        /// GetMainWindow and the data-context service depend on Start having been called first.
        /// </summary>
        public static IBundleContext BundleContext = null;
        public static readonly ILog Log  = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IPlatformModuleService GetModuleSvr() {
            IServiceReference reference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(reference);
        }
         
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            BundleContext.RegisterService<ITbDataContextBuilder>(new DataContextService(), null);
            BundleContext.RegisterService<ITbConsleBuilder>(new ConsoleBuilderService(), null);
 
        }


        
        public void Stop(IBundleContext context)
        {
             
        }

        public static Window GetMainWindow()
        {

            return PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleContext)) as Window;
        }
        
    }
}
