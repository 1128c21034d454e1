using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 流程：活动与活动之间的关联
    /// </summary>
    [Serializable]
    [XmlRoot("ProcessActivitys")]
    public class ProcessActivitys
    {
        /// <summary>
        /// Each Activity sits directly under the root as a repeated element, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement("Activity")]
        public List<Activity> Activitys { get; set; } = new List<Activity>();

        [XmlElement("Associate")]
        public List<AssociateData> Associates { get; set; } = new List<AssociateData>();
    }
}
