using System;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动扩展：类型（1 人工、0 系统）、路径、票数、子模块、角色与扩展文本（ActivityExtendedText）
    /// </summary>
    [Serializable]
    [XmlRoot("ActivityExtended")]
    public class ActivityExtended
    {
        /// <summary>
        /// All six attributes default to "". Built directly, an instance has empty Text, which
        /// ParseExtendedText reads as empty fields apart from its three fallbacks.
        /// </summary>
        [XmlAttribute("ExtendedType")]
        public string ExtendedType { get; set; } = "";

        [XmlAttribute("Uri")]
        public string Uri { get; set; } = "";

        [XmlAttribute("VoteNumber")]
        public string VoteNumber { get; set; } = "";

        [XmlAttribute("SubModelId")]
        public string SubModelId { get; set; } = "";

        [XmlAttribute("AssignmentRule")]
        public string AssignmentRule { get; set; } = "";

        /// <summary>
        /// GetActivityExtended defaults this to ",,,," instead of "". ParseExtendedText reads that
        /// as five empty fields plus OneKeyPs "1", PsTenderBind "1" and ViewFiles "0".
        /// </summary>
        [XmlAttribute("Text")]
        public string Text { get; set; } = "";
    }
}
