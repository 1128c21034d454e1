/*
 * Window for this node that loads its XAML, then builds a view model from the toolbox node and
 * access token and binds to it through the data context.
 */
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSTBZiXinBiao.View
{
    /// <summary>
    /// ProjectLeaderInformationView3.xaml 的交互逻辑
    /// 项目负责人信息（社保签章任选，查阅、其他方式接受）
    /// </summary>
    public partial class ProjectLeaderInformationView3 : Window
    {
        #region 属性

        //*视图模型
        public ProjectLeaderInformationViewModel3 ViewModel { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TreeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        public ProjectLeaderInformationView3(TreeNode treeNode, string accessToken)
        {
            // The XAML controls must exist before the data context is set, so this call comes
            // first.
            InitializeComponent();
            // 实例化视图模型
            this.ViewModel = new ProjectLeaderInformationViewModel3(treeNode,accessToken);
            // 绑定数据上下文
            this.DataContext = this.ViewModel;
        }
        #endregion
    }
}
