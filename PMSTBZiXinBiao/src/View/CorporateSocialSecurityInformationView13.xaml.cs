/*
 * Window for one credit-library category. The constructor passes the tree node and access token to
 * a new view model and makes it the binding source. It holds no other behaviour.
 */
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSTBZiXinBiao.View
{
    /// <summary>
    /// CorporateSocialSecurityInformationView13.xaml 的交互逻辑
    /// 企业社保信息（查阅、其他方式接受）
    /// </summary>
    public partial class CorporateSocialSecurityInformationView13 : Window
    {
        #region Propertys

        /// <summary>
        /// 视图模型
        /// </summary>
        public CorporateSocialSecurityInformationViewModel13 ViewModel { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TreeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        public CorporateSocialSecurityInformationView13(TreeNode treeNode, string accessToken)
        {
            // The controls exist after this call, and their bindings take effect once DataContext
            // receives the view model below.
            InitializeComponent();
            // 实例化视图模型
            ViewModel = new CorporateSocialSecurityInformationViewModel13(treeNode,accessToken);
            // 绑定数据上下文
            this.DataContext = ViewModel;
        }
        #endregion
    }
}
