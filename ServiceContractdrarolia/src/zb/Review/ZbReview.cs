/*
 * One review step, stored under a Review element. It holds identifying attributes, two
 * ZbReviewMethod children for the scoring and summary ways, step-level default parameters, and the
 * list of review contents. Every child starts as an empty instance, so an absent element in the
 * XML leaves an empty object rather than null.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤：得分方式、汇总方式、默认参数与评审内容
    /// </summary>
    [Serializable]
    [XmlRoot("Review")]
    public class ZbReview
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Subjectref")]
        public string Subjectref { get; set; }

        [XmlAttribute("Wayref")]
        public string Wayref { get; set; }

        [XmlAttribute("Pointref")]
        public string Pointref { get; set; }

        /// <summary>
        /// 得分方式
        /// </summary>
        [XmlElement("ReviewMethod")]
        public ZbReviewMethod ReviewMethod { get; set; } = new ZbReviewMethod();

        /// <summary>
        /// 汇总方式
        /// </summary>
        [XmlElement("ReviewPoint")]
        public ZbReviewMethod ReviewPoint { get; set; } = new ZbReviewMethod();

        /// <summary>
        /// 步骤默认参数
        /// </summary>
        [XmlElement("Adds")]
        public ZbAdds Adds { get; set; } = new ZbAdds();

        /// <summary>
        /// The checks evaluated under this step. Each one carries its own Adds, separate from the
        /// step-level Adds above.
        /// </summary>
        [XmlElement("ReviewContents")]
        public ZbReviewContents ReviewContents { get; set; } = new ZbReviewContents();
    }
}
