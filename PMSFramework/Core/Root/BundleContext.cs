/*
 * All state is one list of registrations guarded by one lock. Registering appends to the list,
 * Remove and Clear drop entries, and look-ups search it from the end.
 */
using System.Collections.Generic;
using PMSFramework.Service;

namespace PMSFramework.Core.Root
{
    /// <summary>
    /// The service registry of a framework. A service is registered under a type or a name; a
    /// look-up gives the latest registration still in force.
    /// </summary>
    internal class BundleContext : IBundleContext
    {
        private readonly object _lock = new object();

        /// <summary>
        /// Order is registration order. Duplicates are kept: after two registrations under one
        /// type, look-ups return the second, and removing the second exposes the first again.
        /// </summary>
        private readonly List<ServiceRegistration> _registrations = new List<ServiceRegistration>();

        public IServiceRegistration RegisterService<T>(T service, IDictionary<string, object> properties = null)
        {
            // Keyed by the static type argument, not the runtime type. An object registered as
            // RegisterService<object> is not found by GetServiceReference of its interface. The
            // Name is left null.
            return Add(new ServiceRegistration(this, typeof(T), null, service, properties));
        }

        public IServiceRegistration RegisterService(string name, object service)
        {
            return Add(new ServiceRegistration(this, null, name, service, null));
        }

        public IServiceReference GetServiceReference<T>()
        {
            lock (_lock)
            {
                return _registrations.FindLast(r => r.ServiceType == typeof(T));
            }
        }

        public IServiceReference GetServiceReference(string name)
        {
            lock (_lock)
            {
                // The null check keeps GetServiceReference(null) from matching type registrations,
                // whose Name is null.
                return _registrations.FindLast(r => r.Name != null && r.Name == name);
            }
        }

        public T GetService<T>(IServiceReference reference)
        {
            ServiceRegistration registration = reference as ServiceRegistration;
            // A reference from another context, or of another class, resolves to default(T).
            if (registration == null || registration.Context != this)
            {
                return default(T);
            }
            lock (_lock)
            {
                // A reference taken before Remove or Clear no longer resolves, even though the
                // caller still holds it.
                if (!_registrations.Contains(registration))
                {
                    return default(T);
                }
            }
            // A service not assignable to T gives default(T) rather than throwing.
            return registration.Service is T service ? service : default(T);
        }

        internal void Remove(ServiceRegistration registration)
        {
            lock (_lock)
            {
                // List.Remove takes out the first matching entry and does nothing if the entry is
                // absent.
                _registrations.Remove(registration);
            }
        }

        /// <summary>
        /// Drops every registration (the framework has stopped).
        /// </summary>
        internal void Clear()
        {
            lock (_lock)
            {
                _registrations.Clear();
            }
        }

        private IServiceRegistration Add(ServiceRegistration registration)
        {
            lock (_lock)
            {
                _registrations.Add(registration);
            }
            // The same object later serves as the reference that look-ups return.
            return registration;
        }
    }
}
