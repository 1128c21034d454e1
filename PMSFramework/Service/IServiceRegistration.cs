namespace PMSFramework.Service
{
    /// <summary>
    /// Handle of a registered service.
    /// </summary>
    public interface IServiceRegistration
    {
        /// <summary>
        /// Removes the service from the context.
        /// </summary>
        void Unregister();
    }
}
