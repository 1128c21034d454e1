/*
 * Carries a method's description as the element's text content, not as an attribute.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法说明模板
    /// </summary>
    [Serializable]
    public class MethodDescription
    {
        [XmlText]
        public string Value { get; set; }
    }
}
