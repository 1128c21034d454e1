using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// EnterpriseTaxInformationViewModel12.xaml 的视图模型
    /// 企业纳税额信息（查阅、其他方式接受）
    /// </summary>
    public class EnterpriseTaxInformationViewModel12 : ViewModelBase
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
        public EnterpriseTaxInformationViewModel12(TreeNode treeNode, string accessToken)
        {

        }
        #endregion
    }
}
