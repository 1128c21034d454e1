using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// CorporateSocialSecurityInformationViewModel13.xaml 的视图模型
    /// 企业社保信息（查阅、其他方式接受）
    /// </summary>
    public class CorporateSocialSecurityInformationViewModel13 : ViewModelBase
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
        public CorporateSocialSecurityInformationViewModel13(TreeNode treeNode, string accessToken)
        {

        }
        #endregion
    }
}
