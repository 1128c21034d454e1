/*
 * XmlSerializer model of one SummaryItem element, whose settings are attributes and whose
 * ComboxItem children become its option list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 工程信息（摘要）中的一项
    /// </summary>
    [Serializable]
    [XmlRoot("SummaryItem")]
    public class SummaryItem
    {
        /// <summary>
        /// 显示文本
        /// </summary>
        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        /// <summary>
        /// 数据类别：string、double、integer、Combox、DatePicker
        /// </summary>
        [XmlAttribute("Kind")]
        public string Kind { get; set; }

        /// <summary>
        /// "1" 为必填
        /// </summary>
        [XmlAttribute("Required")]
        public string Required { get; set; }

        /// <summary>
        /// "1" 为显示
        /// </summary>
        [XmlAttribute("Visible")]
        public string Visible { get; set; }

        /// <summary>
        /// "1" 为只读
        /// </summary>
        [XmlAttribute("IsReadOnly")]
        public string IsReadOnly { get; set; }

        /// <summary>
        /// Value is held as text whatever Kind says, so a double, integer or date must be parsed by
        /// whoever reads it. Required, Visible and IsReadOnly are likewise strings, not booleans.
        /// </summary>
        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Kind 为 Combox 时的选项
        /// </summary>
        [XmlElement("ComboxItem")]
        public List<ComboxItemvalue> ComboxItems { get; set; } = new List<ComboxItemvalue>();
    }

    /// <summary>
    /// 下拉项
    /// </summary>
    [Serializable]
    public class ComboxItemvalue
    {
        /// <summary>
        /// Each option is a ComboxItem element with Name and Value attributes, and an item with no
        /// options keeps an empty list rather than null.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }
    }
}
