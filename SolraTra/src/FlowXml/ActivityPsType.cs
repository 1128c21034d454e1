using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 评审类别
    /// </summary>
    [Serializable]
    public enum ActivityPsType
    {
        /// <summary>
        /// 无
        /// </summary>
        [XmlEnum("")]
        [Description("无")]
        Empty,
        /// <summary>
        /// 通过制
        /// </summary>
        [XmlEnum("mtd_sel_pass")]
        [Description("通过制")]
        mtd_sel_pass,
        /// <summary>
        /// 扩展通过制
        /// </summary>
        [XmlEnum("mtd_sel_passex")]
        [Description("扩展通过制")]
        mtd_sel_passex,
        /// <summary>
        /// 打分制
        /// </summary>
        [XmlEnum("mtd_text_score")]
        [Description("打分制度")]
        mtd_text_score,
        /// <summary>
        /// 推荐候选人制度
        /// </summary>
        [XmlEnum("mtd_sel_ranking")]
        [Description("推荐候选人制度")]
        mtd_sel_ranking,
        /// <summary>
        /// 入围制度
        /// </summary>
        [XmlEnum("mtd_sel_rw")]
        [Description("入围制度")]
        mtd_sel_rw
    };
}
