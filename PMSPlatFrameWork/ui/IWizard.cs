namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A wizard dialog made by WizardFactory: pages shown one after the other.
    /// </summary>
    public interface IWizard
    {
        /// <summary>
        /// Adds a page: token names it, description is shown above it, caption is its title.
        /// </summary>
        void AddWizardView(string token, string description, string moduleToken, string caption, IWizardView view);

        /// <summary>
        /// Shows the wizard as a dialog; true when the user finished it.
        /// </summary>
        bool Execute();
    }
}
