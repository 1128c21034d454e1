/*
 * Wraps the content list. Each ReviewContent element sits directly under ReviewContents, and the
 * list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审内容集合
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewContents")]
    public class ZbReviewContents
    {
        [XmlElement("ReviewContent")]
        public List<ZbReviewContent> RcList { get; set; } = new List<ZbReviewContent>();
    }
}
