/*
 * One selectable method entry. Its key, name and way reference are attributes, and its description
 * and default parameters are child elements. Those children start as empty objects, so a sparse
 * entry still yields non-null children.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 可选方法：键、名称、算法引用、说明模板（{key} 由参数值替换）与默认参数
    /// </summary>
    [Serializable]
    public class MethodItem
    {
        [XmlAttribute("MethodKey")]
        public string MethodKey { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Wayref")]
        public string Wayref { get; set; }

        [XmlElement("Description")]
        public MethodDescription Description { get; set; } = new MethodDescription();

        [XmlElement("Adds")]
        public MethodAdds Adds { get; set; } = new MethodAdds();
    }
}
