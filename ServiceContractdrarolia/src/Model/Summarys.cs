/*
 * XmlSerializer model of project information in three levels: a Summarys root holds SummaryTitle
 * groups, each group holds SummaryItems blocks, and each block holds the SummaryItem entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 工程信息（摘要）
    /// </summary>
    [Serializable]
    [XmlRoot("Summarys")]
    public class Summarys
    {
        [XmlElement("SummaryTitle")]
        public List<SummaryTitle> SummaryTitleList { get; set; } = new List<SummaryTitle>();
    }

    /// <summary>
    /// 工程信息中的一组，如 Token="zb"（招标）、"tb"（投标）
    /// </summary>
    [Serializable]
    [XmlRoot("SummaryTitle")]
    public class SummaryTitle
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Despite the name, this list holds SummaryItems blocks, not SummaryItem entries; the
        /// entries sit one level down, in each block's own SummaryItemList.
        /// </summary>
        [XmlElement("SummaryItems")]
        public List<SummaryItems> SummaryItemList { get; set; } = new List<SummaryItems>();
    }

    [Serializable]
    [XmlRoot("SummaryItems")]
    public class SummaryItems
    {
        [XmlElement("SummaryItem")]
        public List<SummaryItem> SummaryItemList { get; set; } = new List<SummaryItem>();
    }
}
