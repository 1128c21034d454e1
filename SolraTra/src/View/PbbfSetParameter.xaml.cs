/*
 * Dialog code-behind that builds a PbbfSetParameterViewModel from the given method item, key and
 * step name and binds it. OK and Cancel each let the view model react and then close the window.
 * Wheel turns inside its scroll viewer are passed on to the containers around it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.zb.Review;
using WPF.PMSUI.views;
using MessageBox = System.Windows.MessageBox;
using ComboBox = System.Windows.Controls.ComboBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using SolraTra.ViewModel;

namespace SolraTra.View
{
    /// <summary>
    ///     PbbfSetParameter.xaml 的交互逻辑
    /// </summary>
    public partial class PbbfSetParameter : Window
    {
        private PbbfSetParameterViewModel _viewModel;

        public PbbfSetParameterViewModel ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        public PbbfSetParameter(MethodItem methodItem, string key, string stepname)
        {
            // Set before InitializeComponent, so a start location given in the XAML would replace
            // this one.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            ViewModel = new PbbfSetParameterViewModel(methodItem, key, stepname);
            DataContext = ViewModel;
        }
        /// <summary>
        /// DialogResult is never set, so OK and Cancel can only be told apart through what the view
        /// model did.
        /// </summary>
        private void ButtonOK_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OnButtonOk();
            Close();
        }

        
        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OnCancel();
            Close();
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            //从scollviewer把鼠标滚动事件传递到scollviewer的父们
            var scv = sender as ScrollViewer;
            // Re-raises the wheel event as a bubbling MouseWheel event from the scroll viewer's parent, so
            // the surrounding containers can scroll too.
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            eventArg.Source = sender;
            // e.Handled is left unset, so the viewer's own wheel handling still runs; the copy
            // starts at the parent and so does not reach the viewer again.
            if (scv != null) (System.Windows.Media.VisualTreeHelper.GetParent(scv) as UIElement)?.RaiseEvent(eventArg);
        }
    }
}
