using System;
using System.Xml.Serialization;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 外部调用：协议、地址与端口
    /// </summary>
    [Serializable]
    [XmlRoot("ActivityExternal")]
    public class ActivityExternal
    {
        /// <summary>
        /// All three stay null unless set, unlike the "" defaults on Activity. XmlSerializer leaves
        /// null attributes out.
        /// </summary>
        [XmlAttribute("Protocol")]
        public string Protocol { get; set; }

        [XmlAttribute("Uri")]
        public string Uri { get; set; }

        [XmlAttribute("Port")]
        public string Port { get; set; }
    }
}
