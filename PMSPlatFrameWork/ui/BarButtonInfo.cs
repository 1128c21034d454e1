namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The state of one toolbar button, handed to its update handler.
    /// </summary>
    public class BarButtonInfo
    {
        public bool IsEnabled { get; set; } = true;
    }
}
