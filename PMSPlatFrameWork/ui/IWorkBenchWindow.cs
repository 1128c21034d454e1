namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A window (tab) of a workbench.
    /// </summary>
    public interface IWorkBenchWindow
    {
        /// <summary>
        /// True when this window is the selected tab; setting it true selects it.
        /// </summary>
        bool WorkBenchWindowActive { get; set; }
    }
}
