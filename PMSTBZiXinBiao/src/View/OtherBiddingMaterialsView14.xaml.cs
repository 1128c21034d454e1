/*
 * Window for this toolbox node: it creates its view model from the node and the access token and
 * sets it as the data context.
 */
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSTBZiXinBiao.View
{
    /// <summary>
    /// OtherBiddingMaterialsView14.xaml 的交互逻辑
    /// 其他投标资料（同类工程业绩不计入此列，查阅、其他方式接受）
    /// </summary>
    public partial class OtherBiddingMaterialsView14 : Window
    {
        #region Propertys

        //*视图模型
        public OtherBiddingMaterialsViewModel14 ViewModel { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TreeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        public OtherBiddingMaterialsView14(TreeNode treeNode, string accessToken)
        {
            // The controls are loaded from the XAML before the view model is created and bound, so
            // the binding targets already exist.
            InitializeComponent();
            // 实例化视图模型
            ViewModel = new OtherBiddingMaterialsViewModel14(treeNode,accessToken);
            // 绑定数据上下文
            this.DataContext = ViewModel;
        }
        #endregion
    }
}
