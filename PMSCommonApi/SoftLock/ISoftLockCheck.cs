namespace PMSCommonApi.SoftLock
{
    /// <summary>
    /// The soft-lock (dongle) check the program runs at start; a bundle registers it under this type.
    /// </summary>
    public interface ISoftLockCheck
    {
        /// <summary>
        /// True when the soft lock allows the program to run.
        /// </summary>
        bool Execute();
    }
}
