using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 流程活动（环节）
    /// </summary>
    [Serializable]
    [XmlRoot("Activity")]
    public class Activity
    {
        /// <summary>
        /// All strings default to "" and the list and extension to new objects. An activity built
        /// in code therefore writes every attribute, even an empty one, instead of leaving it out.
        /// </summary>
        [XmlAttribute("ActivityId")]
        public string ActivityId { get; set; } = "";

        /// <summary>
        /// 阶段环节两位 "NN"，其余环节四位 "NNMM"
        /// </summary>
        [XmlAttribute("ActivityCode")]
        public string ActivityCode { get; set; } = "";

        [XmlAttribute("ActivityName")]
        public string ActivityName { get; set; } = "";

        /// <summary>
        /// EasyWorkFlowActivityType 的整数值（文本）
        /// </summary>
        [XmlAttribute("ActivityType")]
        public string ActivityType { get; set; } = "";

        [XmlAttribute("ActivitySubject")]
        public string ActivitySubject { get; set; } = "";

        [XmlAttribute("ActivityAssignmentRule")]
        public string ActivityAssignmentRule { get; set; } = "";

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; } = "";

        /// <summary>
        /// Written as one ActivityTasks wrapper holding one ActivityTask element per entry, in list
        /// order.
        /// </summary>
        [XmlArray("ActivityTasks")]
        [XmlArrayItem("ActivityTask")]
        public List<ActivityTask> ActivityTasks { get; set; } = new List<ActivityTask>();

        [XmlElement("ActivityExtended")]
        public ActivityExtended ActivityExtended { get; set; } = new ActivityExtended();
    }
}
