namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// An empty workbench window (the program's "defalut" window factory makes it).
    /// </summary>
    public class DefalutWorkBenchWindow : WorkBenchWindow
    {
    }
}
