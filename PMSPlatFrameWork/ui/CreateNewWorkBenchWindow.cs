namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A workbench window factory, registered by token on the platform.
    /// </summary>
    public delegate IWorkBenchWindow CreateNewWorkBenchWindow(IWorkBench workBench, string aParameter, bool aMdi);
}
