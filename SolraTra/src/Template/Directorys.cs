using System;
using System.Xml.Serialization;

namespace SolraTra.Template
{
    /// <summary>
    /// 目录节点集合
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class Directorys
    {
        /// <summary>
        /// Each Directory element sits directly under the parent, without a wrapping element.
        /// </summary>
        [XmlElement("Directory")]
        public Directory[] Directory { get; set; }
    }
}
