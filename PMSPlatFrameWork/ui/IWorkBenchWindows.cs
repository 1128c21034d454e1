namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The tabs that hold a workbench's windows.
    /// </summary>
    public interface IWorkBenchWindows
    {
        /// <summary>
        /// Whether the tab headers are shown.
        /// </summary>
        bool ShowHeader { get; set; }
    }
}
