/*
 * Wraps the group list. Each Methodgroup is written directly under Methodgroups, with no extra
 * container element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法组集合
    /// </summary>
    [Serializable]
    public class Methodgroups
    {
        [XmlElement("Methodgroup")]
        public List<Methodgroup> MethodgroupsList { get; set; } = new List<Methodgroup>();
    }
}
