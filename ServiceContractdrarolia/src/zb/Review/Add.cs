/*
 * One Add parameter entry for XmlSerializer: most values are attributes, and any text content maps
 * to Innertext. XmlInclude registers the derived ZbAdd, so a serializer built for Add can also
 * handle ZbAdd instances.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审配置中的附加参数项
    /// </summary>
    [Serializable]
    [XmlRoot("Add")]
    [XmlInclude(typeof(ZbAdd))]
    public class Add
    {
        [XmlText]
        public string Innertext { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Key")]
        public string Key { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("Tokenref")]
        public string Tokenref { get; set; }

        [XmlAttribute("Datatype")]
        public string Datatype { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
