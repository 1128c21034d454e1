/*
 * Dialog code-behind that builds a SetParameterViewModel from a review content and a step name and
 * binds it. Both buttons let the view model react and then close the window. Wheel turns inside
 * the scroll viewer are sent on to the enclosing containers.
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
    ///     SetParameter.xaml 的交互逻辑
    /// </summary>
    public partial class SetParameter : Window
    {
        private SetParameterViewModel _viewModel;

        public SetParameterViewModel ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        public SetParameter(ZbReviewContent zbReviewContent, string stepName)
        {
            // Placed before InitializeComponent, so a start location set in the XAML would win
            // over this one.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            ViewModel = new SetParameterViewModel(zbReviewContent, stepName);
            DataContext = ViewModel;
        }
        /// <summary>
        /// No DialogResult is set, so the caller must learn from the view model whether OK or
        /// Cancel was used.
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
            // Raises a new wheel event from the viewer's parent so the outer containers can scroll.
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            eventArg.Source = sender;
            // The event is raised only when the sender is a ScrollViewer; the original event is
            // not marked handled, so the viewer still scrolls itself.
            if (scv != null) (System.Windows.Media.VisualTreeHelper.GetParent(scv) as UIElement)?.RaiseEvent(eventArg);
        }
    }
}
