/*
 * Dialog for the legal-person category. The constructor passes the node, token, service node,
 * organisation code and PDF folder to the view model. Loading the window reads the data, and the
 * build button generates the file and closes the dialog on success.
 */
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.ViewModel;
using System.Windows;

namespace PMSTBZiXinBiao.View
{
    /// <summary>
    /// EnterpriseLicenseInformationView1.xaml 的交互逻辑
    /// 法人信息（收集、查阅、其他方式接受）
    /// </summary>
    public partial class EnterpriseLicenseInformationView1 : Window
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        public EnterpriseLicenseInformationViewModel1 ViewModel { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        /// <param name="enterpriseDataNode">接口信息节点</param>
        /// <param name="organno">标段机构编码</param>
        /// <param name="temporaryPath">导出pdf存储地址</param>
        public EnterpriseLicenseInformationView1(TreeNode treeNode, string accessToken, ServiceNode enterpriseDataNode, string organno, string temporaryPath)
        {
            InitializeComponent();
            // All five constructor arguments go to the view model unchanged; this window keeps
            // none of them itself.
            ViewModel = new EnterpriseLicenseInformationViewModel1(treeNode, accessToken, enterpriseDataNode, organno, temporaryPath);
            DataContext = ViewModel;
        }

        /// <summary>
        /// 窗口显示后读取法人附件列表
        /// </summary>
        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Init runs at Loaded rather than in the constructor, so the window and its bindings
            // already exist when the data arrives.
            ViewModel.Init();
        }

        /// <summary>
        /// 生成法人信息pdf，成功后关闭窗口
        /// </summary>
        private void BuildFile_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true. WPF allows
            // this only for a window opened with ShowDialog. When BuildFile returns false, the
            // window stays open for another try.
            if (ViewModel.BuildFile())
            {
                DialogResult = true;
            }
        }
    }
}
