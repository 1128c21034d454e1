using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评标办法：所选方法、其说明与参数
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewRegion")]
    public class ZbReviewRegion
    {
        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Des")]
        public string Des { get; set; }

        /// <summary>
        /// Uses Adds, whose items are Add, rather than ZbAdds as review steps do.
        /// </summary>
        [XmlElement("Adds")]
        public Adds Adds { get; set; } = new Adds();
    }
}
