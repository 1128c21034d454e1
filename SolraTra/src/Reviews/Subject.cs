using System;
using System.Xml.Serialization;

namespace SolraTra.Reviews
{
    /// <summary>
    /// 环节主题：名称（如 TJ、BJBG）与显示标签
    /// </summary>
    [Serializable]
    public class Subject
    {
        /// <summary>
        /// Read from XML attributes, not child elements, so nested Name elements are ignored.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Label")]
        public string Label { get; set; }
    }
}
