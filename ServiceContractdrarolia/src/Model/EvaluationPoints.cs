/*
 * Tree of scoring points. EvaluationPoints holds points, each point holds nodes, and each node
 * holds one AddCategory with an optional Adds group of Add parameters. Each level is pre-created
 * down to the AddCategory, but AddCategoryAdds is not, so it is null when its Adds element is
 * missing. DirectoryToken on a node holds the token text of a directory node.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 评分点（生成投标文件时由技术标目录写入）
    /// </summary>
    [Serializable]
    [XmlRoot("EvaluationPoints")]
    public class EvaluationPoints
    {
        /// <summary>
        /// EvaluationPoint elements repeat directly under the root, in file order.
        /// </summary>
        [XmlElement("EvaluationPoint")]
        public List<EvaluationPoint> EvaluationPointList { get; set; } = new List<EvaluationPoint>();
    }

    [Serializable]
    [XmlRoot("EvaluationPoint")]
    public class EvaluationPoint
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// The node container is pre-created, so a point with no nodes has an empty list.
        /// </summary>
        [XmlElement("EvaluationPointNodes")]
        public EvaluationPointNodes EvaluationPointNodes { get; set; } = new EvaluationPointNodes();
    }

    [Serializable]
    [XmlRoot("EvaluationPointNodes")]
    public class EvaluationPointNodes
    {
        [XmlElement("EvaluationPointNode")]
        public List<EvaluationPointNode> EvaluationPointNodeList { get; set; } = new List<EvaluationPointNode>();
    }

    /// <summary>
    /// 一项评分标准，DirectoryToken 指向技术标目录中的节点
    /// </summary>
    [Serializable]
    [XmlRoot("EvaluationPointNode")]
    public class EvaluationPointNode
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        /// <summary>
        /// DirectoryToken is stored as raw text, and this model does not check that it matches a
        /// directory node.
        /// </summary>
        [XmlAttribute("DirectoryToken")]
        public string DirectoryToken { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [XmlElement("AddCategorys")]
        public EvaluationPointAddCategorys AddCategorys { get; set; } = new EvaluationPointAddCategorys();
    }

    [Serializable]
    public class EvaluationPointAddCategorys
    {
        /// <summary>
        /// A single property, not a list, so this model holds one AddCategory per node.
        /// </summary>
        [XmlElement("AddCategory")]
        public EvaluationPointAddCategory AddCategory { get; set; } = new EvaluationPointAddCategory();
    }

    [Serializable]
    public class EvaluationPointAddCategory
    {
        /// <summary>
        /// The property MethodKey maps to the attribute "Methodkey" with a lowercase k, and the XML
        /// must use that exact spelling.
        /// </summary>
        [XmlAttribute("Methodkey")]
        public string MethodKey { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Not pre-created: this is null when the Adds element is absent, so callers must check it
        /// first.
        /// </summary>
        [XmlElement("Adds")]
        public AddCategoryAdds AddCategoryAdds { get; set; }
    }

    /// <summary>
    /// 评分参数组
    /// </summary>
    [Serializable]
    public class AddCategoryAdds
    {
        /// <summary>
        /// XmlText next to child elements: loose text directly inside Adds goes here, while Add
        /// children go to the list below.
        /// </summary>
        [XmlText]
        public string Innertext { get; set; }

        /// <summary>
        /// The attribute spelling "Methodkey" matches the one on AddCategory.
        /// </summary>
        [XmlAttribute("Methodkey")]
        public string Methodkey { get; set; }

        [XmlAttribute("Wayref")]
        public string Wayref { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        /// <summary>
        /// Add elements repeat directly inside Adds, with no wrapper.
        /// </summary>
        [XmlElement("Add")]
        public List<AddCategoryAdd> AddCategoryAdd { get; set; } = new List<AddCategoryAdd>();
    }

    /// <summary>
    /// 评分参数，如满分、最低、最高
    /// </summary>
    [Serializable]
    public class AddCategoryAdd
    {
        /// <summary>
        /// Any text inside an Add element is kept here, separate from its Value attribute.
        /// </summary>
        [XmlText]
        public string Innertext { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Key")]
        public string Key { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("Tokenref")]
        public string Tokenref { get; set; }

        /// <summary>
        /// Datatype is kept as text. Value is not converted by it in this model.
        /// </summary>
        [XmlAttribute("Datatype")]
        public string Datatype { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
