/*
 * Maps the template catalogue XML onto a class tree for XmlSerializer. The Configuration root
 * holds one Directorys wrapper, and each Directory can nest another Directorys wrapper and an
 * Elements list whose Element entries describe single templates. Every wrapper and list property
 * starts as an empty instance, so an absent element in the XML still leaves a non-null object to
 * walk.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.Template
{
    /// <summary>
    /// 模板目录配置（模板根目录下的 Configuration.xml）：分类目录和其中的模板
    /// </summary>
    [Serializable]
    [XmlRoot("Configuration")]
    public class TemplateConfiguration
    {
        [XmlElement("Directorys")]
        public TemplateDirectorys Directorys { get; set; } = new TemplateDirectorys();
    }

    [Serializable]
    public class TemplateDirectorys
    {
        /// <summary>
        /// XmlElement on a list makes each Directory a direct child of Directorys, with no extra
        /// container element.
        /// </summary>
        [XmlElement("Directory")]
        public List<TemplateDirectory> DirectoryList { get; set; } = new List<TemplateDirectory>();
    }

    [Serializable]
    public class TemplateDirectory
    {
        /// <summary>
        /// An attribute missing from the XML leaves its property null.
        /// </summary>
        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Hint")]
        public string Hint { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// This is the recursion point: directories can nest to any depth, and each level is again
        /// wrapped in Directorys.
        /// </summary>
        [XmlElement("Directorys")]
        public TemplateDirectorys Directorys { get; set; } = new TemplateDirectorys();

        [XmlElement("Elements")]
        public TemplateElements Elements { get; set; } = new TemplateElements();
    }

    [Serializable]
    public class TemplateElements
    {
        /// <summary>
        /// Each Element is written directly under Elements. The list keeps the order the entries
        /// have in the file.
        /// </summary>
        [XmlElement("Element")]
        public List<TemplateElement> ElementsList { get; set; } = new List<TemplateElement>();
    }

    /// <summary>
    /// 一个模板：Uri 为模板根目录下的相对目录
    /// </summary>
    [Serializable]
    public class TemplateElement
    {
        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Hint")]
        public string Hint { get; set; }

        [XmlAttribute("Uri")]
        public string Uri { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }
}
