/*
 * A WPF user control for one flow step that binds to a FlowStepViewModel built from a ZbReview.
 * Five check boxes map to a group bitmask with the bits 1, 2, 4, 8 and 16: SetCheckBox reads the
 * mask into the boxes and FlowStepTjGroup rebuilds it from them. On lost focus, the view model's
 * PsysList is copied into the matching review held by the main window's console data. Editors
 * inside grid cells record their row presenter on focus, and wheel turns are passed to the parent
 * of the cell's ScrollViewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PMSCommonApi.System;
using PMSPlatFrameWork.ui;
using SolraTra.Reviews;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using System.Collections.Generic;
using System.Windows.Media;
using SolraTra.FlowXml;
using ServiceContract.drarolia.Public;
using WPF.PMSUI.Common;
using Grid = System.Windows.Controls.Grid;
using TextBox = System.Windows.Controls.TextBox;

namespace SolraTra.View {
    public partial class FlowStepTj : UserControl, IFlowStep, IPmsUserControl {
        /// <summary>
        /// Set by the three-argument constructor or by Init. Label checks it for null, but
        /// CurActivitys, Token, ParPar and the event handlers use it directly, so one of those two
        /// must run first.
        /// </summary>
        public FlowStepViewModel vm;

        // Using a DependencyProperty as the backing store for PsLabel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PsLabelProperty = DependencyProperty.Register(
            "PsLabelTj",
            typeof (string),
            typeof (TextBox),
            new PropertyMetadata("TextBox", OnTextChanged)
            );

        private ZbReview _rw;
        private int _intGroup;
        private List<Activity> _curActivitys;
        private string _token;
        private string _label;

        /// <summary>
        /// intGroup is stored and then turned into ticked boxes. For example, 5 (1 + 4) ticks ckBus
        /// and ckCre.
        /// </summary>
        public FlowStepTj(ZbReview rw, EditorConfig config, int intGroup) {
            InitializeComponent();
            vm = new FlowStepViewModel(rw, config);
            DataContext = vm;
            _intGroup = intGroup;
            SetCheckBox();
        }

        /// <summary>
        /// The group defaults to 1 with only ckBus ticked. vm stays null until Init is called.
        /// </summary>
        public FlowStepTj() {
            InitializeComponent();
            _intGroup = 1;
            ckBus.IsChecked = true;
        }

        /// <summary>
        /// Each bit only sets its box to true. Boxes whose bit is clear are left as they are, not
        /// unticked.
        /// </summary>
        private void SetCheckBox() {
            if ((1 & _intGroup) == 1) {
                ckBus.IsChecked = true;
            }

            if ((2 & _intGroup) == 2) {
                ckTec.IsChecked = true;
            }

            if ((4 & _intGroup) == 4) {
                ckCre.IsChecked = true;
            }

            if ((8 & _intGroup) == 8) {
                ckZg.IsChecked = true;
            }

            if ((16 & _intGroup) == 16) {
                ckQt.IsChecked = true;
            }
        }

        /// <summary>
        /// Overwrites _intGroup with a sum of the ticked boxes' bits. A null (indeterminate) state
        /// counts as unticked. For example, ckTec and ckZg ticked give 2 + 8 = 10.
        /// </summary>
        public int FlowStepTjGroup() {
            _intGroup = 0;
            if (ckBus.IsChecked.HasValue && ckBus.IsChecked.Value) {
                _intGroup++;
            }

            if (ckTec.IsChecked.HasValue && ckTec.IsChecked.Value) {
                _intGroup += 2;
            }

            if (ckCre.IsChecked.HasValue && ckCre.IsChecked.Value) {
                _intGroup += 4;
            }

            if (ckZg.IsChecked.HasValue && ckZg.IsChecked.Value) {
                _intGroup += 8;
            }

            if (ckQt.IsChecked.HasValue && ckQt.IsChecked.Value) {
                _intGroup += 16;
            }

            return _intGroup;
        }

        private static void OnTextChanged(object sender, DependencyPropertyChangedEventArgs args) {
        }

        /// <summary>
        /// The setter writes pslabel.Text directly as well as the dependency property. A value set
        /// through SetValue alone does not reach pslabel.
        /// </summary>
        public string PsLabel {
            get { return (string) GetValue(PsLabelProperty); }
            set {
                pslabel.Text = value;
                SetValue(PsLabelProperty, value);
            }
        }

        /// <summary>
        /// Replaces any existing view model with one built without an editor config, and rebinds
        /// the DataContext to it.
        /// </summary>
        public void Init(ZbReview rw) {
            _rw = rw;
            vm = new FlowStepViewModel(rw, null);
            DataContext = vm;
        }

        public List<Activity> CurActivitys {
            get { return _curActivitys; }
            set {
                vm.CurActivitys = value;
                _curActivitys = value;
            }
        }

        /// <summary>
        /// The getter returns Subjectref of the view model's review, not the value stored by the
        /// setter.
        /// </summary>
        public string Token {
            get { return vm.Rw.Subjectref; }
            set { _token = value; }
        }

        /// <summary>
        /// The getter returns the review's Text. The setter forwards the value to vm.StepName only
        /// when vm exists.
        /// </summary>
        public string Label {
            get { return vm.Rw.Text; }
            set {
                if (vm != null) vm.StepName = value;
                _label = value;
            }
        }

        public string Ref { get; set; }
        public string Desc { get; set; }
        private void FlowStepTj_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            vm.SendStepName(true, "FlowStepTj");
        }

        /// <summary>
        ///     当控件的值发生变化之后，重新保存到对象ZbReviewContent当中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlowStepTj_OnLostFocus(object sender, RoutedEventArgs e) {
            // Nothing is saved unless the main window is an IZbConsole and a review whose
            // Subjectref equals Token is found. The first match gets a new list holding PsysList's
            // current items, so later adds or removes on PsysList do not change it.
            IWorkBenchWindow wnd = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wnd != null) {
                var review = (wnd as IZbConsole)?.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a => a.Subjectref == Token);
                if (review != null) review.ReviewContents.RcList = new List<ZbReviewContent>(vm.PsysList);
            }
        }

        /// <summary>
        ///     grid父控件
        /// </summary>
        private object parpar = null;

        /// <summary>
        ///     获取当前选中行  Grid控件当前选中行
        /// </summary>
        public object ParPar {
            get { return parpar; }
            set {
                parpar = null;
                parpar = value;
                // The view model receives null when the value is not a
                // GridViewRowPresenterWithGridLines.
                vm.Parpar = parpar as GridViewRowPresenterWithGridLines;
            }
        }

        /// <summary>
        /// Walks two levels up, from the editor through its ContentPresenter to the row presenter.
        /// This assumes the editor's visual parent is a ContentPresenter.
        /// </summary>
        private void MytextBox_OnGotFocus(object sender, RoutedEventArgs e) {
            var parent = VisualTreeHelper.GetParent(sender as TextBox);
            ParPar = VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextTextBlock_OnGotFocus(object sender, RoutedEventArgs e) {
            var parent = VisualTreeHelper.GetParent(sender as FrameworkElement);
            ParPar = VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextComBox_OnGotFocus(object sender, RoutedEventArgs e) {
            var parent = VisualTreeHelper.GetParent(sender as ComboBox);
            ParPar = VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextCheckBox_OnGotFocus(object sender, RoutedEventArgs e) {
            var parent = VisualTreeHelper.GetParent(sender as CheckBox);
            ParPar = VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            var scrollViewer = sender as ScrollViewer;
            // The ScrollViewer in a cell takes the wheel event. A fresh MouseWheelEvent is raised
            // from the ScrollViewer's parent so the turn still reaches elements further up the tree.
            var mew = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);//重新定义一个鼠标滚轮事件
            mew.RoutedEvent = UIElement.MouseWheelEvent;
            mew.Source = sender;
            // Marking the preview event handled stops the inner ScrollViewer from acting on this
            // turn. The copied event then bubbles from the parent instead.
            e.Handled = true;
            // If the parent is not a UIElement, the new event is not raised.
            if (scrollViewer != null) (VisualTreeHelper.GetParent(scrollViewer) as UIElement)?.RaiseEvent(mew);//把事件传递给父控件.
        }
    }
}
