using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// BiddingPerformanceInformationViewModel5.xaml 的视图模型
    /// 投标类似工程业绩信息（查阅、其他方式接受）
    /// </summary>
    public class BiddingPerformanceInformationViewModel5 : ViewModelBase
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
        /// <param name="accessToken">访问令牌</param>
        public BiddingPerformanceInformationViewModel5(TreeNode treeNode,string accessToken)
        {

        }
        #endregion
    }
}
