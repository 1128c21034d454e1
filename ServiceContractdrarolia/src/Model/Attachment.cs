/*
 * One project attachment entry, whose five string attributes are read and written by
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 工程配置中的附件，如 DisplayName="TzbAttachment" Token="招标文件PDF" Value="zb.pdf"
    /// </summary>
    [Serializable]
    [XmlRoot("Attachment")]
    public class Attachment
    {
        /// <summary>
        /// All attributes here are strings with no default. A missing attribute deserializes as
        /// null.
        /// </summary>
        [XmlAttribute("Token")]
        public string Token { get; set; }

        /// <summary>
        /// 文件名（相对工程目录）
        /// </summary>
        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("FileType")]
        public string FileType { get; set; }

        /// <summary>
        /// Relation is carried as raw attribute text and is not interpreted by this model.
        /// </summary>
        [XmlAttribute("Relation")]
        public string Relation { get; set; }
    }
}
