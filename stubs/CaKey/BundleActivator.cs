// Stand-in for the CA USB key (device and driver): registers the key's service factory with the
// framework, the way the program looks it up (GetServiceReference<ICaServiceFactory>).
using PMSFramework.Core;
using ServiceContract.drarolia.tb;

namespace CaKey
{
    public class BundleActivator : IBundleActivator
    {
        public void Start(IBundleContext context)
        {
            context.RegisterService<ICaServiceFactory>(new CaServiceFactory(), null);
        }

        public void Stop(IBundleContext context)
        {
        }
    }
}
