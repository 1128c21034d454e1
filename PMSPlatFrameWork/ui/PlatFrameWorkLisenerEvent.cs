namespace PMSPlatFrameWork.ui
{
    public enum PlatFrameWorkLisenerEvent
    {
        FrameworkStarted,
        NEW_PROJECT,
        OPEN_HISTORY_PROJECT,
        SAVE_PROJECT,
        MainWindowOpened,
        MainWindowClosing
    }
}
