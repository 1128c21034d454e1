namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The platform: the main workbench, its window factories and its listeners.
    /// </summary>
    public interface IMainPlatForm
    {
        IWorkBench GetActiveWorkBench();

        /// <summary>
        /// Registers a window factory under a token; caption is the tab header of its windows.
        /// </summary>
        void RegisterWorkBenchWindowFactory(string token, string caption, CreateNewWorkBenchWindow factory);

        /// <summary>
        /// Makes a window with the factory registered under token and shows it on the workbench.
        /// </summary>
        IWorkBenchWindow CreateWorkBenchWindow(IWorkBench workBench, string token, string aParameter);

        /// <summary>
        /// Removes a window from the workbench.
        /// </summary>
        void DestroyWorkBenchWindow(IWorkBenchWindow window);

        void AddPlatFormWorkListener(PlatFrameWorkLisener listener);

        /// <summary>
        /// Passes the event to every listener.
        /// </summary>
        void NotifyFrameworkEvent(PlatFrameWorkLisenerEvent platFrameWorkLisenerEvent);
    }
}
