/*
 * Maps an XML file whose ServiceConfig root holds ServiceNode elements to objects. Each
 * ServiceNode has Token, Name and Url attributes and nested Item elements that carry Token and
 * Value attributes. ServiceConfigHelper.LoadTreeNodeConfig reads the file with XmlSerializer. It
 * returns an empty ServiceConfig when the file is absent, and the deserialized tree otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PMSTBZiXinBiao.Data
{
    /// <summary>
    /// 配置文件服务
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "ServiceConfig")]
    public class ServiceConfig
    {
        /// <summary>
        /// Starting with empty lists means a root or node with no child elements yields an empty
        /// list, not null.
        /// </summary>
        public ServiceConfig()
        {
            ServiceNodes = new List<ServiceNode>();
        }

        [XmlElement("ServiceNode")]
        public List<ServiceNode> ServiceNodes { get; set; }
    }

    /// <summary>
    /// 服务节点
    /// </summary>
    [Serializable]
    [XmlRoot("ServiceNode")]
    public class ServiceNode
    {
        public ServiceNode()
        {
            Items = new List<Item>();
        }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Url")]
        public string Url { get; set; }

        [XmlElement("Item")]
        public List<Item> Items { get; set; }
    }

    // 连接字符串
    [Serializable]
    [XmlRoot("Item")]
    public class Item
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }
    }

    // 读取 xml 的帮助类
    public static class ServiceConfigHelper
    {
        /// <summary>
        /// 读取 xml 文件中生成树节点
        /// </summary>
        /// <param name="fileName">     读取的文件路径</param>
        /// <returns>                          </returns>
        public static ServiceConfig LoadTreeNodeConfig(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return new ServiceConfig();
            }

            var serializer = new XmlSerializer(typeof(ServiceConfig));
            using (var fs = File.OpenRead(fileName))
            {
                var xmlReader = new XmlTextReader(fs);
                // With no resolver, DTDs or external entities named in the file are not fetched.
                xmlReader.XmlResolver = null;
                // A malformed file makes Deserialize throw InvalidOperationException, which
                // reaches the caller.
                return (ServiceConfig)serializer.Deserialize(xmlReader);
            }
        }
    }
}
