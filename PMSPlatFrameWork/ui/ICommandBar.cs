namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A workbench's toolbar.
    /// </summary>
    public interface ICommandBar
    {
        /// <summary>
        /// Runs every button's update handler and enables the buttons accordingly.
        /// </summary>
        void UpdateStatus();
    }
}
