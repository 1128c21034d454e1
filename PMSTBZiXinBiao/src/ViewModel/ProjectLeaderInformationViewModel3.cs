using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;
using System.Windows;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// ProjectLeaderInformationViewModel3.xaml 的视图模型
    /// 项目负责人信息（社保签章任选，查阅、其他方式接受）
    /// </summary>
    public class ProjectLeaderInformationViewModel3 : ViewModelBase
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
        public ProjectLeaderInformationViewModel3(TreeNode treeNode, string accessToken)
        {


        }
        #endregion
    }
}
