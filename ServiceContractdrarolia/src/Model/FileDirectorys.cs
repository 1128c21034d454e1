/*
 * Describes the left-pane chapter tree as an XmlSerializer model. A FileDirectorys root holds
 * Directory chapters, each chapter holds Nodes groups of Node entries, and every Node can hold
 * further Nodes groups, so the tree nests to any depth. All lists start empty, so a missing child
 * element leaves an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 文件目录（左栏树的章节）
    /// </summary>
    [Serializable]
    public class FileDirectorys
    {
        /// <summary>
        /// With no XmlRoot, the root element name defaults to the class name, and each chapter is a
        /// Directory element placed directly under it with no wrapper element.
        /// </summary>
        [XmlElement("Directory")]
        public List<FileDirectory> DirectoryList { get; set; } = new List<FileDirectory>();
    }

    /// <summary>
    /// 一个章节，如 Token="bus"（商务标）、"tec"（技术标）
    /// </summary>
    [Serializable]
    [XmlRoot("FileDirectory")]
    public class FileDirectory
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// 控制台中对应模块的引用（生成控制台时分配）
        /// </summary>
        [XmlAttribute("ModuleRef")]
        public string ModuleRef { get; set; }

        [XmlElement("Nodes")]
        public List<Nodes> NodesList { get; set; } = new List<Nodes>();
    }

    [Serializable]
    [XmlRoot("Nodes")]
    public class Nodes
    {
        [XmlElement("Node")]
        public List<Node> NodeList { get; set; } = new List<Node>();
    }

    /// <summary>
    /// 章节下的节点：Token 为模块标识，Hint 对应附件 Token，Offset 为页码
    /// </summary>
    [Serializable]
    [XmlRoot("Node")]
    public class Node
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Hint")]
        public string Hint { get; set; }

        [XmlAttribute("Ref")]
        public string Ref { get; set; }

        /// <summary>
        /// A missing Offset attribute leaves 0, and a value that is not an integer makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("Offset")]
        public int Offset { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("ModuleRef")]
        public string ModuleRef { get; set; }

        [XmlAttribute("RootNodeName")]
        public string RootNodeName { get; set; }

        [XmlElement("Nodes")]
        public List<Nodes> NodesList { get; set; } = new List<Nodes>();
    }
}
