namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A page of a wizard (a WPF element shown as the page's content).
    /// </summary>
    public interface IWizardView
    {
    }
}
