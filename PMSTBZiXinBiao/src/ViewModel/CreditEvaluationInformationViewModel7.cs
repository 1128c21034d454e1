using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;
using System.Windows;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// CreditEvaluationInformationViewModel7.xaml 的视图模型
    /// 信用评价信息
    /// 业务处理：收集、查阅、其他方式接受
    /// </summary>
    public class CreditEvaluationInformationViewModel7 : ViewModelBase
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
        public CreditEvaluationInformationViewModel7(TreeNode treeNode, string accessToken)
        {

        }
        #endregion
    }
}
