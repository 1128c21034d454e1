/*
 * A method group pairs Key and Text attributes with a MethodItems child. That child starts empty,
 * so a group with no methods still has a list to enumerate.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法组：键（如 10000 评标办法、20000 标书部分、60000 推荐中标候选人）与其方法
    /// </summary>
    [Serializable]
    public class Methodgroup
    {
        [XmlAttribute("Key")]
        public string Key { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlElement("MethodItems")]
        public MethodItems MethodItems { get; set; } = new MethodItems();
    }
}
