using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 评审方式(按内容|按因素)
    /// </summary>
    [Serializable]
    public enum ActivityVoteFrom
    {
        /// <summary>
        /// 空
        /// </summary>
        [XmlEnum("")]
        [Description("空")]
        Empty,
        /// <summary>
        /// 评审内容
        /// </summary>
        [XmlEnum("Content")]
        [Description("评审内容")]
        Content,
        /// <summary>
        /// 评审因素
        /// </summary>
        [XmlEnum("Factor")]
        [Description("评审因素")]
        Factor
    }
}
