/*
 * Dialog that shows a PDF's bookmark tree so the user can choose which pages to print. The
 * constructor builds the view model from the bookmark dictionaries and the total page count. On
 * OK, NoPrintList receives the excluded page numbers before the window closes, so callers read it
 * after the dialog returns.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PMSTBPDFPrint.ViewModel;

namespace PMSTBPDFPrint.View {
    /// <summary>
    /// ChoseBookMartpage.xaml 的交互逻辑
    /// </summary>
    public partial class ChoseBookMartpage : Window {
        public ChoseBookMartpageViewModel ViewModel { get; set; }
        public List<int> NoPrintList;

        public ChoseBookMartpage(List<Dictionary<string, object>> list, int pagenumber) {
            InitializeComponent();
            NoPrintList = new List<int>();
            ViewModel = new ChoseBookMartpageViewModel(list, pagenumber);
            DataContext = ViewModel;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e) {
            NoPrintList = ViewModel.ButtonOkDown();
            this.Close();
        }

        private void ButtonBaseTog_OnClick(object sender, RoutedEventArgs e) {
            var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;
            // A toggle state without a value is ignored; the view model reads Toggle to decide
            // whether a check change spreads to other nodes with the same title.
            if (toggleButton != null && toggleButton.IsChecked.HasValue) ViewModel.Toggle = (bool) toggleButton.IsChecked;
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e) {
            var sv = sender as ScrollViewer;
            // Re-raises the wheel input as a new MouseWheel event on the scroll viewer's visual
            // parent, so wheel scrolling over this viewer also reaches the outer container.
            var me = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            me.RoutedEvent = UIElement.MouseWheelEvent;
            me.Source = sender;
            if (sv != null) (System.Windows.Media.VisualTreeHelper.GetParent(sv) as UIElement)?.RaiseEvent(me);
        }
    }
}
