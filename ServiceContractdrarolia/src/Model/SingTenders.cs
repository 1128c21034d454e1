/*
 * XmlSerializer model of a SingTenders root that holds repeated SingTender elements, each of which
 * carries its data only in attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 唱标项：Token 指向工程信息中的一项
    /// </summary>
    [Serializable]
    [XmlRoot("SingTenders")]
    public class SingTenders
    {
        /// <summary>
        /// Items appear as sibling SingTender elements under the root, and an absent list stays
        /// empty rather than null.
        /// </summary>
        [XmlElement("SingTender")]
        public List<SingTender> SingTenderList { get; set; } = new List<SingTender>();
    }

    [Serializable]
    [XmlRoot("SingTender")]
    public class SingTender
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// 单位，如投标报价的“元”
        /// </summary>
        [XmlAttribute("Units")]
        public string Units { get; set; }
    }
}
