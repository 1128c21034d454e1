/*
 * Displays a review step for scoring through a FlowStepScoreViewModel, with the same Token, Label
 * and CurActivitys forwarding as the plain step view. Mouse-wheel input inside its ScrollViewer is
 * passed on to the parent element so an enclosing view can scroll. When a text box, text block,
 * combo box or check box gets focus, the parent of its ContentPresenter is stored in ParPar and
 * handed to the view model. Losing focus looks up the matching review in the open project by
 * Token.
 */
#region Imports

using SolraTra.FlowXml;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using ServiceContract.drarolia.zb.Review;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb;
using SolraTra.Reviews;
using ServiceContract.drarolia.Public;
using System.Windows;

#endregion Imports

namespace SolraTra.View
{
    /// <summary>
    /// FlowStepScore.xaml 的交互逻辑
    /// </summary>
    public partial class FlowStepScore : UserControl, IFlowStep, PMSCommonApi.System.IPmsUserControl
    {
        public FlowStepScoreViewModel vm;
        private ZbReview _rw;
        public FlowStepScore(ZbReview rw, EditorConfig config)
        {
            InitializeComponent();
            vm = new FlowStepScoreViewModel(rw, config);
            DataContext = vm;
        }
        /// <summary>
        /// This constructor creates no view model; Init must be called before Token, Label,
        /// CurActivitys or ParPar's setter is used.
        /// </summary>
        public FlowStepScore()
        {
            InitializeComponent();
           
        }
        /// <summary>
        /// A new MouseWheel event is raised on the ScrollViewer's parent with the same delta, so the wheel
        /// still reaches parents that block scrolling in their PreviewMouseWheel handler.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // 创建UIElement.MouseWheelEvent冒泡事件
            var scroll = sender as ScrollViewer;
            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = UIElement.MouseWheelEvent;
            eventArg.Source = sender;

            // 激活父级的MouseWheel方法（满足父级在PreviewMouseWheel方法中禁止滚动功能）
            e.Handled = true;
            // Because e.Handled is set, this ScrollViewer does not scroll itself; the wheel is
            // forwarded only when sender is a ScrollViewer whose visual parent is a UIElement.
            if (scroll != null) (System.Windows.Media.VisualTreeHelper.GetParent(scroll) as UIElement)?.RaiseEvent(eventArg);
        }
        
        private static void OnTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }


        /// <summary>
        /// The name must differ from FlowStep's "PsLabel": both use TextBox as owner, and WPF
        /// throws when one name is registered twice for the same owner type.
        /// </summary>
        public static readonly DependencyProperty PsLabelProperty =
            DependencyProperty.Register(
                "PsLabelEx", typeof(string),
                typeof(TextBox),
                new PropertyMetadata("TextBox", OnTextChanged));

        public string PsLabel
        {
            get
            {
                return (string)GetValue(PsLabelProperty);
            }
            set
            {
                SetValue(PsLabelProperty, value);
            }
        }

        /// <summary>
        /// Builds the view model without an editor configuration and makes it the DataContext,
        /// replacing any view model from the constructor.
        /// </summary>
        public void Init(ZbReview rw)
        {
            _rw = rw;
            vm = new FlowStepScoreViewModel(rw, null);
            DataContext = vm;
        }
        private List<Activity> _curActivitys;

        /// <summary>
        /// 当前步骤的活动集合
        /// </summary>
        public List<Activity> CurActivitys
        {
            get { return _curActivitys; }
            set
            {
                vm.CurActivitys = value;
                _curActivitys = value;
            }
        }
        
        private string _token;

        /// <summary>
        /// 当前步骤的唯一标识字符串
        /// </summary>
        public string Token
        {
            // Token comes from the view model's review, so it changes when Init installs a new
            // review.
            get { return vm.Rw.Subjectref; }
            set
            {
                _token = value;
            }
        }

        private string _label;

        /// <summary>
        /// 当前步骤的名称
        /// </summary>
        public string Label
        {
            get
            {

                return vm.Rw.Text;
            }
            set
            {
                if (vm != null) vm.StepName = value;
                _label = value;
            }
        }

        /// <summary>
        /// 步骤名称引用
        /// </summary>
        public string Ref { get; set; }
        /// <summary>
        /// 步骤描述
        /// </summary>
        public string Desc { get; set; }

        private void FlowStepScore_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            vm.SendStepName(true, "FlowStepScore");
        }

        private void FlowStepScore_OnLostFocus(object sender, RoutedEventArgs e)
        {
             var workBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            var mainWindow = PlatFormHelper.GetMainWindow(workBench);
            if (mainWindow != null)
            {
                var console = mainWindow as IZbConsole;
                var r =
                    console?.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a => a.Subjectref == Token);
                r = vm.Rw;
            }
        }

        private object parpar = null;

        /// <summary>
        /// Holds the container of the most recently focused editor; the setter forwards each value
        /// to the view model, so vm must exist before any focus handler runs.
        /// </summary>
        public object ParPar
        {
            get { return parpar; }
            set 
            {
                parpar = null;
                parpar = value;
                vm.Parpar = parpar;
            }
        }

        private void MytextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The focused control's visual parent is expected to be a ContentPresenter; the parent
            // of that presenter becomes ParPar, so the view model learns which templated item
            // holds the focus.
            System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent((sender as TextBox));
            ParPar = System.Windows.Media.VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextTextBlock_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Same lookup for a text block; a TextBlock raises GotFocus only when it is made
            // focusable.
            System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent((sender as TextBlock));
            ParPar = System.Windows.Media.VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextComBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent((sender as ComboBox));
            ParPar = System.Windows.Media.VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

        private void MytextCheckBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent((sender as CheckBox));
            ParPar = System.Windows.Media.VisualTreeHelper.GetParent(parent as ContentPresenter);
        }

    }
}
