/*
 * Wraps the method list. Each MethodItem appears as a direct child element of MethodItems.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法集合
    /// </summary>
    [Serializable]
    public class MethodItems
    {
        [XmlElement("MethodItem")]
        public List<MethodItem> MethodItemList { get; set; } = new List<MethodItem>();
    }
}
