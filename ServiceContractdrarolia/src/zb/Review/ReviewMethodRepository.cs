/*
 * Root of the review method repository file. Its single Methodgroups child starts empty, so a file
 * without groups still gives an empty list.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审方法库（ReviewMethodRepository.xml）：按方法组列出可选方法
    /// </summary>
    [Serializable]
    [XmlRoot("ReviewMethodRepository")]
    public class ReviewMethodRepository
    {
        [XmlElement("Methodgroups")]
        public Methodgroups Groups { get; set; } = new Methodgroups();
    }
}
