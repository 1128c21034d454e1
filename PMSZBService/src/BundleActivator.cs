using System.Collections.Generic;
using System.Reflection;
using log4net;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Template;
using ServiceContract.drarolia.Consts;

namespace PMSZBService  
{
    public class BundleActivator : IBundleActivator
    {
        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IBundleContext BundleContext;

        public static IPlatformModuleService GetModuleSvr()
        {
            IServiceReference serviceReference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(serviceReference);
        }
         public static ITemplateService GetTemplateService()
            {
                IServiceReference serviceReference = BundleContext.GetServiceReference<ITemplateService>();
            return BundleContext.GetService<ITemplateService>(serviceReference);
            
        }
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            BundleContext.RegisterService<IZbDataContextBuilder>(new DataContextService(), (IDictionary<string, object>)null);
            BundleContext.RegisterService<IZbConsleBuilder>(new ConsoleBuilderService(), (IDictionary<string, object>)null);
        }

        public void Stop(IBundleContext context)
        {
            
        }
    }
}
