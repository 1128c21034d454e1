using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;
using System.Windows;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// InformationOfTechnicalDirectorViewModel4.xaml 的视图模型
    /// 技术总负责人信息（已有电子证书，查阅、其他方式接受）
    /// </summary>
    public class InformationOfTechnicalDirectorViewModel4 : ViewModelBase
    {
        #region 命令

        #endregion
        #region 属性

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TreeNode">工具箱节点</param>
        ///<param name="accessToken">访问令牌</param>
        public InformationOfTechnicalDirectorViewModel4(TreeNode treeNode, string accessToken)
        {

        }
        #endregion
    }
}
