/*
 * A parameter category entry with identifying attributes and one nested Adds collection. That
 * collection starts empty, so callers can append to it without a null check.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 参数类别：方法组、所选方法与其参数
    /// </summary>
    [Serializable]
    [XmlRoot("AddCategory")]
    public class AddCategory
    {
        [XmlAttribute("Tokenref")]
        public string Tokenref { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        [XmlAttribute("Defaultkey")]
        public string Defaultkey { get; set; }

        [XmlElement("Adds")]
        public Adds Adds { get; set; } = new Adds();
    }
}
