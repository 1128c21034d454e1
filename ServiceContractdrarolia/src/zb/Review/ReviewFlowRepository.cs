/*
 * Root of the review flow repository file. Each ReviewFlow child element deserializes as a
 * ZbReviewFlow, and the list keeps the order of the file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审流程库（ReviewFlowRepository.xml）
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewFlowRepository")]
    public class ReviewFlowRepository
    {
        [XmlElement("ReviewFlow")]
        public List<ZbReviewFlow> ReviewFlowList { get; set; } = new List<ZbReviewFlow>();
    }
}
