using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;
using System.Windows;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// EnterpriseQualificationInformationViewModel2.xaml 的视图模型
    /// 企业资质信息
    /// 业务处理：收集、查阅、其他方式接受
    /// </summary>
    public class EnterpriseQualificationInformationViewModel2 : ViewModelBase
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
        public EnterpriseQualificationInformationViewModel2(TreeNode treeNode, string accessToken)
        {

        }
        #endregion
    }
}
