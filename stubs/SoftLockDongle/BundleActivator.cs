// Stand-in for the soft-lock dongle: the bundle that registers its check, so that the program's
// CheckSoftLock finds and runs it (the framework starts every bundle in the program's folder).
using PMSCommonApi.SoftLock;
using PMSFramework.Core;
using PMSFramework.Service;

namespace SoftLockDongle
{
    public class BundleActivator : IBundleActivator
    {
        private IServiceRegistration _registration;

        public void Start(IBundleContext context)
        {
            _registration = context.RegisterService<ISoftLockCheck>(new SoftLockCheck(), null);
        }

        public void Stop(IBundleContext context)
        {
            _registration?.Unregister();
        }
    }
}
