/*
 * Shows one activity's properties through an ActivityViewModel that serves as the DataContext, and
 * saves them on request. Setting Activity hands the same object to the view model, and Save passes
 * it to the view model's save method.
 */
#region Imports

using SolraTra.FlowXml;
using SolraTra.ViewModel;
using System.Windows;
using System.Windows.Controls;

#endregion Imports

namespace SolraTra.View
{
    /// <summary>
    /// 活动属性类
    /// </summary>
    public partial class ActivityProp : UserControl
    {
        private ActivityViewModel ActivityVm
        {
            get;
            set;
        }

        /// <summary>
        /// 活动属性界面构造函数
        /// </summary>
        public ActivityProp()
        {
            InitializeComponent();
            ActivityVm = new ActivityViewModel();
            DataContext = ActivityVm;
        }

        /// <summary>
        /// Assigns through the Activity property after DataContext is set, so the view model
        /// receives the activity as well.
        /// </summary>
        public ActivityProp(Activity activity)
        {
            InitializeComponent();
            ActivityVm = new ActivityViewModel();
            DataContext = ActivityVm;
            Activity = activity;
        }

        
        private Activity _activity;

        /// <summary>
        /// 当前的活动
        /// </summary>
        public Activity Activity
        {
            get { return _activity; }
            set
            {
                // The view model gets the activity first, and the field keeps the same object,
                // which Save later passes back to the view model.
                ActivityVm.Activity = value;
                _activity = value;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 保存当前选中的活动名称与描述
        /// </summary>
        public void Save()
        {
            ActivityVm.BtnSaveActivity(Activity);
        }
    }
}
