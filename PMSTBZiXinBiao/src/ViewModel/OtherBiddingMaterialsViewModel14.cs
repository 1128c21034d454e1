using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// OtherBiddingMaterialsViewModel14.xaml 的视图模型
    /// 其他投标资料（同类工程业绩不计入此列，查阅、其他方式接受）
    /// </summary>
    public class OtherBiddingMaterialsViewModel14 : ViewModelBase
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
        public OtherBiddingMaterialsViewModel14(TreeNode treeNode,string accessToken)
        {

        }
        #endregion
    }
}
