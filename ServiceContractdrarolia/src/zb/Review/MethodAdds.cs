/*
 * Holds a method's default parameters. Each child element is still named Add, but it deserializes
 * as MethodAdd.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法的默认参数
    /// </summary>
    [Serializable]
    public class MethodAdds
    {
        [XmlElement("Add")]
        public List<MethodAdd> AddList { get; set; } = new List<MethodAdd>();
    }
}
