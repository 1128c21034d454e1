using System.Windows.Controls;
using pmbszz.viewmodels;

namespace pmbszz.views {
    
    
    /// <summary>
    /// ToolBarView
    /// </summary>
    public partial class ToolBarView : UserControl {

        private ToolBarViewModel Toolbarvm = new ToolBarViewModel();

        public ToolBarView() {
            InitializeComponent();
            SetDataContext();
        }

        private void SetDataContext() {
            this.DataContext = Toolbarvm;
        }
    }
}
