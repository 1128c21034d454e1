namespace PMSFramework.Core
{
    /// <summary>
    /// Entry point of a bundle: the framework calls Start when it starts and Stop when it stops.
    /// </summary>
    public interface IBundleActivator
    {
        void Start(IBundleContext context);

        void Stop(IBundleContext context);
    }
}
