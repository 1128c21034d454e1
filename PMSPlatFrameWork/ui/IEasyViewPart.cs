namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A workbench window that knows the token of the factory that made it ("main", "history", ...).
    /// </summary>
    public interface IEasyViewPart
    {
        string ViewToken { get; set; }
    }
}
