using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤所选的方法（得分方式或汇总方式）：方法组、所选方法、说明与参数
    /// </summary>
    [Serializable]
    public class ZbReviewMethod
    {
        /// <summary>
        /// 方法组键
        /// </summary>
        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        /// <summary>
        /// 所选方法键
        /// </summary>
        [XmlAttribute("Defaultkey")]
        public string Defaultkey { get; set; }

        /// <summary>
        /// The name shown for the chosen method.
        /// </summary>
        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Des")]
        public string Des { get; set; }

        /// <summary>
        /// 输出说明，{key} 由参数值替换
        /// </summary>
        [XmlAttribute("OutDes")]
        public string OutDes { get; set; }

        /// <summary>
        /// Values here fill the placeholders in OutDes. For example, an entry with Key "n" and
        /// Value "3" turns "{n}" into "3".
        /// </summary>
        [XmlElement("Adds")]
        public ZbAdds Adds { get; set; } = new ZbAdds();
    }
}
