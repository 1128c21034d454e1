using System.Collections.Generic;
using PMSFramework.Service;

namespace PMSFramework.Core
{
    /// <summary>
    /// The service registry shared by the framework and all its bundles.
    /// </summary>
    public interface IBundleContext
    {
        /// <summary>
        /// Registers a service under the type T.
        /// </summary>
        IServiceRegistration RegisterService<T>(T service, IDictionary<string, object> properties = null);

        /// <summary>
        /// Registers a service under a name.
        /// </summary>
        IServiceRegistration RegisterService(string name, object service);

        /// <summary>
        /// The latest service registered under T, or null when there is none.
        /// </summary>
        IServiceReference GetServiceReference<T>();

        /// <summary>
        /// The latest service registered under the name, or null when there is none.
        /// </summary>
        IServiceReference GetServiceReference(string name);

        /// <summary>
        /// The service a reference points to, as T; default(T) for a null or unregistered reference.
        /// </summary>
        T GetService<T>(IServiceReference reference);
    }
}
