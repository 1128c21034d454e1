using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 环节制度
    /// </summary>
    public enum ActivityStatDescType
    {
        /// <summary>
        /// 无汇总
        /// </summary>
        [Description("无汇总")]
        Empty = 0,
        /// <summary>
        /// 有汇总
        /// </summary>
        [Description("有汇总")]
        Has = 1,
        /// <summary>
        /// 商务标
        /// </summary>
        [Description("商务标")]
        Bus = 2,
        /// <summary>
        /// 技术标
        /// </summary>
        [Description("技术标")]
        Tec = 3,
        /// <summary>
        /// 资信标
        /// </summary>
        [Description("资信标")]
        Cre = 4,
        /// <summary>
        /// (其他)
        /// </summary>
        [Description("其他")]
        Qt = 5
    }
}
