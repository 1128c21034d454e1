/*
 * Lets the user pick a template. The constructor loads templates into an ActivityTemplateMarketVm
 * and binds the tree view to its Config. The public getters read the selected steps, the selected
 * review and the entered name back from that view model at the time of the call.
 */
#region Imports

using SolraTra.FlowXml;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb.Review;
using System.Collections.Generic;
using System.Windows.Controls;

#endregion Imports

namespace SolraTra.View
{
    /// <summary>
    /// 模板选择的界面
    /// </summary>
    public partial class ActivityTemplateMarket : UserControl
    {
        private ActivityTemplateMarketVm acvm;
        /// <summary>
        /// 模板选择界面构造函数
        /// </summary>
        public ActivityTemplateMarket()
        {
            InitializeComponent();
            acvm = new ActivityTemplateMarketVm();
            // Templates are loaded before Config is handed to the tree view as its items source.
            acvm.LoadTemplate();
            TreeView.ItemsSource = acvm.Config;
            DataContext = acvm;
        }

        /// <summary>
        /// 获得选中的步骤
        /// </summary>
        /// <returns></returns>
        public List<Activity> GetSelectStep()
        {
            return acvm.GetSelStep();
        }

        public ZbReview GetSelReivew()
        {
            return acvm.CurSelReview;
        }

        /// <summary>
        /// 获取用户输入的名称
        /// </summary>
        /// <returns></returns>
        public string GetInputMc()
        {
            return acvm.Psmc;
        }
    }
}
