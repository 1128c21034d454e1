/*
 * Displays one review step of a flow through a FlowStepViewModel built from a ZbReview and an
 * optional EditorConfig. Token and Label read the view model's review, while the CurActivitys and
 * Label setters push values into the view model. Losing focus copies the view model's content list
 * into the matching review of the open project, and double-clicking the data grid runs the grid
 * action and then rebuilds the view model. CountToBoolConverter turns a count into a bool for
 * bindings.
 */
#region Imports

using System;
using System.Collections.Generic;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using System.Windows.Controls;
using System.Windows.Input;
using SolraTra.FlowXml;
using SolraTra.ViewModel;
using SolraTra.Reviews;
using System.Windows;

#endregion Imports

namespace SolraTra.View
{
    /// <summary>
    /// 步骤界面
    /// </summary>
    public partial class FlowStep :  UserControl, IFlowStep,PMSCommonApi.System.IPmsUserControl
    {
        public FlowStepViewModel vm;
        private ZbReview _rw;
        private EditorConfig _config;
        public FlowStep(ZbReview rw,EditorConfig config)
        {
            InitializeComponent();
            _rw = rw;
            _config = config;
            vm = new FlowStepViewModel(rw,config);
            DataContext = vm;
        }
        /// <summary>
        /// 步骤界面构造函数
        /// </summary>
        public FlowStep()
        {
            // This constructor leaves vm null, so Init must run before Token, Label's getter,
            // CurActivitys' setter or the mouse and focus handlers are used.
            InitializeComponent();
            DataContext = vm;
        }

        private static void OnTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }


        public static readonly DependencyProperty PsLabelProperty =
            DependencyProperty.Register(
                "PsLabel", typeof(string),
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
        /// Replaces the view model with one built without an editor configuration and rebinds
        /// DataContext; _config keeps the value from the constructor, and Data_OnMouseDoubleClick
        /// passes it on later.
        /// </summary>
        public void Init(ZbReview rw)
        {
            _rw = rw;
            vm = new FlowStepViewModel(rw,null);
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
            // Read from the view model's review, so the value follows Init or a view model
            // rebuild; FlowStep_OnLostFocus matches reviews against this value.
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
                // The null check lets Label be set before Init; in that case the name reaches only
                // _label.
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

        private void FlowStep_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            vm.SendStepName(true,"FlowStep");
        }

        /// <summary>
        /// When focus leaves, the step's review contents in the open project are replaced with a
        /// copy of the view model's list. Find returns null when no review matches Token, and the
        /// cast yields null when the main window is not an IZbConsole; in either case nothing changes.
        /// </summary>
        private void FlowStep_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var workBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            var mainWindow = PlatFormHelper.GetMainWindow(workBench);
            if (mainWindow != null)
            {
                var console = mainWindow as IZbConsole;
                var review = console == null ? null : console.ZbDataContext.ReviewConig.Reviews.ReviewList.Find(a => a.Subjectref == Token);
                // A new list is created so the review does not share the view model's PsysList
                // instance.
                if (review != null) review.ReviewContents.RcList = new List<ZbReviewContent>(vm.PsysList);
            }
        }

        private void Data_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            vm.DoubleClickDataGrid();
            // A fresh view model is built from the stored review and configuration and set as
            // DataContext, so the bindings switch to the new instance.
            vm = new FlowStepViewModel(_rw, _config);
            DataContext = vm;
        }
    }

    /// <summary>
    /// One-way converter: a boxed int above zero gives true, while zero, negatives and null give
    /// false; for example 3 gives true and 0 gives false.
    /// </summary>
    public class CountToBoolConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
               
                    // A non-null value must be a boxed int, or the unboxing cast throws.
                    int x = (int)value;
                    if (x > 0)
                    {
                        return true;
                    }
                   
                
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning UnsetValue means no value flows back from the target to the source.
            return DependencyProperty.UnsetValue;
        }
    }
}
