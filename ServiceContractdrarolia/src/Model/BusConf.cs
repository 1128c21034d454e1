/*
 * Business-bid configuration: the list of imported business files plus project-info nodes, both
 * made of FileNode entries. Every nested object and list is pre-created, so missing sections give
 * empty lists. CountIndex is a separate counter that is stored beside the file list and has to be
 * kept in step with it by the code that adds files.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 商务标配置（BusConf.xml）：导入的商务文件和工程信息节点
    /// </summary>
    [Serializable]
    [XmlRoot("BusConf")]
    public class BusConf
    {
        [XmlElement("BusFiles")]
        public BusFiles BusFiles { get; set; } = new BusFiles();

        [XmlElement("Projectinfo")]
        public Projectinfo Projectinfo { get; set; } = new Projectinfo();
    }

    [Serializable]
    public class BusFiles
    {
        /// <summary>
        /// 文件个数，与 FileNodes 同步增加
        /// </summary>
        [XmlAttribute("CountIndex")]
        public int CountIndex { get; set; }

        /// <summary>
        /// The file list and ZbFileNodes use the same element name, FileNode, under different
        /// parents, so the two don't collide.
        /// </summary>
        [XmlElement("FileNode")]
        public List<FileNode> FileNodes { get; set; } = new List<FileNode>();
    }

    [Serializable]
    public class Projectinfo
    {
        /// <summary>
        /// Nodes under Projectinfo use the same FileNode shape as the business file list.
        /// </summary>
        [XmlElement("FileNode")]
        public List<FileNode> ZbFileNodes { get; set; } = new List<FileNode>();
    }

    [Serializable]
    [XmlRoot("FileNode")]
    public class FileNode
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        /// <summary>
        /// Value is plain text, and no type conversion is done here.
        /// </summary>
        [XmlAttribute("Value")]
        public string Value { get; set; }
    }
}
