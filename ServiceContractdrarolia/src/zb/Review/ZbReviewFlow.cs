using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审流程：Key 为各评审阶段标志之和，Pattern 为评标结果汇总方式（从1起）
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewFlow")]
    public class ZbReviewFlow
    {
        /// <summary>
        /// Parsed as int, so non-numeric text throws during deserialization. A missing attribute
        /// gives 0.
        /// </summary>
        [XmlAttribute("Key")]
        public int Key { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        /// <summary>
        /// A missing attribute gives 0, which lies below the range that starts at 1.
        /// </summary>
        [XmlAttribute("Pattern")]
        public int Pattern { get; set; }

        [XmlElement("ReviewRegion")]
        public ZbReviewRegion ReviewRegion { get; set; } = new ZbReviewRegion();
    }
}
