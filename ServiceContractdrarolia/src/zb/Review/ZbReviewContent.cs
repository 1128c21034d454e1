/*
 * One review content entry as stored in XML: attributes, parameter categories and a ZbAdds list.
 * The three point properties are XmlIgnore, so they are never written. Their stored values live in
 * the Adds entries keyed point_default, point_low and point_high, which ZbReviewContentManager
 * reads. A value held only in those properties is lost on save unless it is first copied into
 * Adds.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审内容（检查项）：参数类别与参数；分值在编辑时取自参数，保存时写回参数
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewContent")]
    public class ZbReviewContent
    {
        [XmlAttribute("Tokenref")]
        public string Tokenref { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        [XmlAttribute("Defaultkey")]
        public string Defaultkey { get; set; }

        [XmlAttribute("Des")]
        public string Des { get; set; }

        /// <summary>
        /// Written as true or false. A missing attribute deserializes as false.
        /// </summary>
        [XmlAttribute("Selected")]
        public bool Selected { get; set; }

        [XmlElement("AddCategorys")]
        public AddCategorys AddCategorys { get; set; } = new AddCategorys();

        [XmlElement("Adds")]
        public ZbAdds Adds { get; set; } = new ZbAdds();

        /// <summary>
        /// 默认分值（point_default）
        /// </summary>
        [XmlIgnore]
        public string PointDefault { get; set; }

        /// <summary>
        /// 最低分值（point_low）
        /// </summary>
        [XmlIgnore]
        public string PointLow { get; set; }

        /// <summary>
        /// 最高分值（point_high）
        /// </summary>
        [XmlIgnore]
        public string PointHigh { get; set; }
    }
}
