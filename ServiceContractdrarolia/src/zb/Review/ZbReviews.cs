using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤集合
    /// </summary>
    [Serializable]
    [XmlRoot("Reviews")]
    public class ZbReviews
    {
        /// <summary>
        /// Each Review is a direct child, kept in document order.
        /// </summary>
        [XmlElement("Review")]
        public List<ZbReview> ReviewList { get; set; } = new List<ZbReview>();
    }
}
