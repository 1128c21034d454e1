using System;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动任务：token 来自模块配置，level 1 正常、2 普通错误、3 致命错误
    /// </summary>
    [Serializable]
    [XmlRoot("ActivityTask")]
    public class ActivityTask
    {
        /// <summary>
        /// TaskToken is filled from the module configuration; FlowHelp does not generate it.
        /// </summary>
        [XmlAttribute("TaskToken")]
        public string TaskToken { get; set; }

        [XmlAttribute("TaskLabel")]
        public string TaskLabel { get; set; }

        /// <summary>
        /// TaskLevel is text, so the levels 1, 2 and 3 are compared as strings, not numbers.
        /// </summary>
        [XmlAttribute("TaskLevel")]
        public string TaskLevel { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
