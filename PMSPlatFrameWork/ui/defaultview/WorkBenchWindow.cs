using System.Windows.Controls;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The base of a workbench window (a tab of the main window). The platform sets ViewToken to
    /// the token of the factory that made it.
    /// </summary>
    public class WorkBenchWindow : UserControl, IWorkBenchWindow, IEasyViewPart
    {
        public string ViewToken { get; set; }

        /// <summary>
        /// True when the tab holding this window is selected; setting it selects or leaves that
        /// tab. False while the window is on no tab.
        /// </summary>
        public bool WorkBenchWindowActive
        {
            get { return Parent is TabItem tab && tab.IsSelected; }
            set
            {
                if (Parent is TabItem tab)
                {
                    tab.IsSelected = value;
                }
            }
        }
    }
}
