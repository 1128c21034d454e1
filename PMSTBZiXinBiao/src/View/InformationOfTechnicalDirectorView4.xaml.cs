/*
 * Window that builds its view model from the toolbox node and access token passed to it, then
 * makes that view model the data context so the XAML bindings resolve against it.
 */
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSTBZiXinBiao.View
{
    /// <summary>
    /// InformationOfTechnicalDirectorView4.xaml 的交互逻辑
    /// 技术总负责人信息（已有电子证书，查阅、其他方式接受）
    /// </summary>
    public partial class InformationOfTechnicalDirectorView4 : Window
    {
        #region Propertys

        /// <summary>
        /// 视图模型
        /// </summary>
        public InformationOfTechnicalDirectorViewModel4 ViewModel { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TreeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        public InformationOfTechnicalDirectorView4(TreeNode treeNode, string accessToken)
        {
            // InitializeComponent runs first so the controls declared in the XAML exist before the
            // data context is assigned.
            InitializeComponent();
            // 实例化视图模型
            ViewModel = new InformationOfTechnicalDirectorViewModel4(treeNode,accessToken);
            // 绑定数据上下文
            this.DataContext = ViewModel;
        }
        #endregion
    }
}
