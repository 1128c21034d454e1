/*
 * Same XML shape as Adds, but its list holds ZbAdd entries; this is the collection that
 * ZbAddsManager reads and writes by key. Innertext takes any text content mixed in with the child
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤与评审内容的参数集合
    /// </summary>
    [Serializable]
    [XmlRoot("Adds")]
    public class ZbAdds
    {
        [XmlText]
        public string Innertext { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        [XmlAttribute("Wayref")]
        public string Wayref { get; set; }

        [XmlElement("Add")]
        public List<ZbAdd> AddList { get; set; } = new List<ZbAdd>();
    }
}
