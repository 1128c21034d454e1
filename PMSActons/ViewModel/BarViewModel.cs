using DevExpress.Mvvm;

namespace PMSActons.ViewModel
{
    /// <summary>
    /// View model of the toolbar; the program creates one at start.
    /// </summary>
    public class BarViewModel : ViewModelBase
    {
        public BarViewModel()
        {
        }
    }
}
