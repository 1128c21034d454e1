using DevExpress.Mvvm;

namespace pmbszz.viewmodels {
    /// <summary>
    /// Empty view model; ToolBarView creates one instance and uses it as its data context.
    /// </summary>
    public class ToolBarViewModel : ViewModelBase {
        public ToolBarViewModel() {
        }
    }
}
