using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动列表文件的根节点
    /// </summary>
    [Serializable]
    [XmlRoot("Activitys")]
    public class Activitys
    {
        /// <summary>
        /// Each Activity is serialized as a direct child element, with no wrapping list element.
        /// </summary>
        [XmlElement("Activity")]
        public List<Activity> ActivityList { get; set; } = new List<Activity>();
    }
}
