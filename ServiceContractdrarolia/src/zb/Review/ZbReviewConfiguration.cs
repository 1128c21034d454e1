using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审配置（ReviewConfiguration.xml）：评标流程和各评审环节
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewConfiguration")]
    public class ZbReviewConfiguration
    {
        /// <summary>
        /// 评标办法。Key 为各环节标志之和：16 其他、8 资格、4 信用、2 技术、1 商务
        /// </summary>
        [XmlElement("ReviewFlow")]
        public ZbReviewFlow ReviewFlow { get; set; } = new ZbReviewFlow();

        [XmlElement("Reviews")]
        public ZbReviews Reviews { get; set; } = new ZbReviews();
    }
}
