using PMSCore.ViewModel;
using PMSPlatFrameWork.ui.defaultview;

namespace PMSCore.View
{
    /// <summary>
    /// The "项目信息" module: the open project's summary items by title, edited in place.
    /// </summary>
    public partial class XmxxView : ModulePart
    {
        public XmxxViewModel ViewModel { get; }

        public XmxxView()
        {
            InitializeComponent();
            ViewModel = new XmxxViewModel();
            DataContext = ViewModel;
        }
    }
}
