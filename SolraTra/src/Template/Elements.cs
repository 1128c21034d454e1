using System;
using System.Xml.Serialization;

namespace SolraTra.Template
{
    /// <summary>
    /// 资源节点集合
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class Elements
    {
        /// <summary>
        /// Each Element sits directly under the parent, without a wrapping element.
        /// </summary>
        [XmlElement("Element")]
        public TemplateElement[] Element { get; set; }
    }
}
