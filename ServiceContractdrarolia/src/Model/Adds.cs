/*
 * Extra project parameters, each one a Token, Value and DisplayName. They are serialized as
 * repeated Add elements directly under Adds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 工程的附加参数，如 JM_Class（加密方式）、HasQD
    /// </summary>
    [Serializable]
    [XmlRoot("Adds")]
    public class Adds
    {
        /// <summary>
        /// No wrapper element. Duplicate Tokens are kept as separate entries in file order.
        /// </summary>
        [XmlElement("Add")]
        public List<Add> AddList { get; set; } = new List<Add>();
    }

    [Serializable]
    [XmlRoot("Add")]
    public class Add
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        /// <summary>
        /// Value is kept as text whatever its meaning, so callers convert it themselves.
        /// </summary>
        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
