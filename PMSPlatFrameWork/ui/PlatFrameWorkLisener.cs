namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// Receives the platform's events (IMainPlatForm.AddPlatFormWorkListener).
    /// </summary>
    public abstract class PlatFrameWorkLisener
    {
        public abstract void Notifyed(PlatFrameWorkLisenerEvent platFrameWorkLisenerEvent);
    }
}
