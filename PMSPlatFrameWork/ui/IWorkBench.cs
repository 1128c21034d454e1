namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The main window: its workbench windows, status bar and command bar.
    /// </summary>
    public interface IWorkBench
    {
        /// <summary>
        /// The status bar shown at the bottom of the window (a WPF element).
        /// </summary>
        object StatusBar { get; set; }

        /// <summary>
        /// The toolbar shown at the top of the window.
        /// </summary>
        ICommandBar CommandBar { get; set; }

        IWorkBenchWindows GetWorkBenchWindws();

        int GetWorkBenchWindowCount();

        IWorkBenchWindow GetWorkBenchWindow(int index);

        IWorkBenchWindow GetActiveWorkBenchWindow();
    }
}
