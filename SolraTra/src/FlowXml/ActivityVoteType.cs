using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 处理规则
    /// </summary>
    public enum ActivityVoteType
    {
        /// <summary>
        /// 直接汇总
        /// </summary>
        [Description("直接汇总")]
        None,
        /// <summary>
        /// 专家评审不一致就发起表决
        /// </summary>
        [Description("专家评审不一致就发起表决")]
        Execute,
        /// <summary>
        /// 少数服从多数汇总结果
        /// </summary>
        [Description("少数服从多数汇总结果")]
        Default
    }
}
