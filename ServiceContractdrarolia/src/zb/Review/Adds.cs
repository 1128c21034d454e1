/*
 * A parameter collection element. Its attributes name the chosen method and its way reference, and
 * each Add entry is a direct child element. Any text content mixed in with the children is kept in
 * Innertext.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 参数集合：所选方法与参数项
    /// </summary>
    [Serializable]
    [XmlRoot("Adds")]
    public class Adds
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
        public List<Add> AddList { get; set; } = new List<Add>();
    }
}
