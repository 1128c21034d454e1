namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// Sent through Messenger.Default when the main window is closing.
    /// </summary>
    public class SendCloseImfomation
    {
    }
}
