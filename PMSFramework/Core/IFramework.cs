namespace PMSFramework.Core
{
    /// <summary>
    /// The bundle framework: Init finds the bundles, Start starts them, Stop stops them.
    /// </summary>
    public interface IFramework
    {
        IBundleContext GetBundleContext();

        void Init();

        void Start();

        void Stop();
    }
}
