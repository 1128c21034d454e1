using System;
using System.Collections.Generic;
using PMSFramework.Service;

namespace PMSFramework.Core.Root
{
    /// <summary>
    /// One registered service; it is its own reference.
    /// </summary>
    internal class ServiceRegistration : IServiceRegistration, IServiceReference
    {
        public ServiceRegistration(BundleContext context, Type serviceType, string name, object service, IDictionary<string, object> properties)
        {
            Context = context;
            ServiceType = serviceType;
            Name = name;
            Service = service;
            Properties = properties;
        }

        public BundleContext Context { get; }

        /// <summary>
        /// The type it is registered under; null for a named registration.
        /// </summary>
        public Type ServiceType { get; }

        /// <summary>
        /// The name it is registered under; null for a typed registration.
        /// </summary>
        public string Name { get; }

        public object Service { get; }

        public IDictionary<string, object> Properties { get; }

        public void Unregister()
        {
            Context.Remove(this);
        }
    }
}
