using System;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动关联：源活动到目标活动
    /// </summary>
    [Serializable]
    [XmlRoot("Associate")]
    public class AssociateData
    {
        [XmlAttribute("AssociateId")]
        public string AssociateId { get; set; }

        [XmlAttribute("AssociateName")]
        public string AssociateName { get; set; }

        /// <summary>
        /// Source and target hold ActivityId values as text; FlowHelp fills them from the 1-based
        /// ids GenActivityId assigns.
        /// </summary>
        [XmlAttribute("SourceActivityId")]
        public string SourceActivityId { get; set; }

        [XmlAttribute("TargetActivityId")]
        public string TargetActivityId { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
