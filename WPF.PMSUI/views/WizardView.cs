using System.Windows;

namespace WPF.PMSUI.views
{
    /// <summary>
    /// The wizard window: the base of the platform's wizard (WizardFactory.CreateWizard), centred on
    /// the screen with the title and size given.
    /// </summary>
    public class WizardView : Window
    {
        public WizardView(string title, int width, int height)
        {
            Title = title;
            Width = width;
            Height = height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
