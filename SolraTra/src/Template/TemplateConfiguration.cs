/*
 * XML-serializable model of the template configuration. A Configuration root holds a Directorys
 * list and an Elements list, and each Directory may again hold its own Directorys and Elements, so
 * the tree can nest to any depth. Directory and Element nodes carry their data as XML attributes
 * and derive from DevExpress's ViewModelBase, raising change notification in every setter so they
 * can be bound directly to the UI. Every constructor creates empty child containers, so a node
 * read from XML without child elements still exposes empty, non-null lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DevExpress.Mvvm;

namespace SolraTra.Template
{
    /// <summary>
    /// 登录配置文件根节点
    /// </summary>
    [Serializable]
    [XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Configuration")]
    public class TemplateConfiguration
    {
        /// <summary>
        /// 目录节点集合
        /// </summary>
        [XmlElementAttribute("Directorys")]
        public TemplateDirectorys Dirs { get; set; }

        /// <summary>
        /// 元素节点集合
        /// </summary>
        [XmlElementAttribute("Elements")]
        public TemplateElements Elements { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateConfiguration()
        {
            // Created here so that a file lacking Directorys or Elements leaves empty containers
            // instead of null, which GetTemplateDirectoryList relies on when it reads
            // Dirs.DirList.
            Dirs = new TemplateDirectorys();
            Elements = new TemplateElements();
        }
    }

    /// <summary>
    /// 目录节点集合
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Directorys")]
    public class TemplateDirectorys
    {
        /// <summary>
        /// 目录节点动态集合
        /// </summary>
        [XmlElementAttribute("Directory")]
        public List<TemplateDirectory> DirList { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateDirectorys()
        {
            // Each Directory child element becomes one entry, in document order. With XmlElement
            // on a list, the items appear directly inside Directorys with no extra wrapper
            // element.
            DirList = new List<TemplateDirectory>();
        }
    }

    /// <summary>
    /// 目录节点类型
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Directory")]
    public class TemplateDirectory:ViewModelBase
    {
        #region Fields
        private string _token;
        private string _text;
        private string _hint;
        private string _displayName;
        #endregion
        #region Prop
        /// <summary>
        /// 目录节点索引
        /// </summary>
        [XmlAttributeAttribute("Token")]
        public string Token
        {
            get { return _token; }
            set
            {
                _token = value;
                // The name passed must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertiesChanged("Token");
            }
        }

        /// <summary>
        /// 目录节点文本
        /// </summary>
        [XmlAttributeAttribute("Text")]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertiesChanged("Text");
            }
        }

        /// <summary>
        /// 目录节点提示
        /// </summary>
        [XmlAttributeAttribute("Hint")]
        public string Hint
        {
            get { return _hint; }
            set
            {
                _hint = value;
                RaisePropertiesChanged("Hint");
            }
        }

        /// <summary>
        /// 目录节点用户标识
        /// </summary>
        [XmlAttributeAttribute("DisplayName")]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                RaisePropertiesChanged("DisplayName");
            }
        }

        /// <summary>
        /// 目录
        /// </summary>
        [XmlElementAttribute("Directorys")]
        public TemplateDirectorys Dirs { get; set; }

        /// <summary>
        /// 元素
        /// </summary>
        [XmlElementAttribute("Elements")]
        public TemplateElements Elements { get; set; }
        #endregion
        /// <summary>
        /// Child containers are created up front so recursive walks can read Dirs.DirList and
        /// Elements.ElementList on any node without null checks.
        /// </summary>
        public TemplateDirectory()
        {
            Dirs = new TemplateDirectorys();
            Elements = new TemplateElements();
        }
    }


    /// <summary>
    /// 元素节点集合
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Elements")]
    public class TemplateElements
    {
        /// <summary>
        /// 元素节点动态集合
        /// </summary>
        [XmlElementAttribute("Element")]
        public List<TemplateElement> ElementList { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateElements()
        {
            // Each Element child element becomes one list entry, kept in document order.
            ElementList = new List<TemplateElement>();
        }
    }

    /// <summary>
    /// 元素节点类型
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Element")]
    public class TemplateElement : ViewModelBase
    {
        #region fields
        private string _token;
        private string _text;
        private string _hint;
        private string _uri;
        private string _displayName;
        #endregion
        #region prop

        /// <summary>
        /// 元素节点索引
        /// </summary>
        [XmlAttributeAttribute("Token")]
        public string Token
        {
            get { return _token; }
            set
            {
                _token = value;
                RaisePropertiesChanged("Token");
            }
        }

        /// <summary>
        /// 元素节点文本
        /// </summary>
        [XmlAttributeAttribute("Text")]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertiesChanged("Text");

            }
        }

        /// <summary>
        /// 元素节点提示
        /// </summary>
        [XmlAttributeAttribute("Hint")]
        public string Hint
        {
            get { return _hint; }
            set
            {
                _hint = value;
                RaisePropertiesChanged("Hint");
            }
        }

        /// <summary>
        /// 元素链接地址
        /// </summary>
        [XmlAttributeAttribute("URI")]
        public string Uri
        {
            // The XML attribute is named URI in upper case. The property can be renamed freely,
            // but the attribute name must stay the same for existing files to keep loading.
            get { return _uri; }
            set
            {
                _uri = value;
                RaisePropertiesChanged("Uri");
            }
        }

        /// <summary>
        /// 节点用户标识
        /// </summary>
        [XmlAttributeAttribute("DisplayName")]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName =value;
                RaisePropertiesChanged("DisplayName");
            }
        }
        #endregion	

        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateElement()
        {
            // Assigning through the properties starts every attribute as an empty string, so
            // attributes missing from the XML read back as empty rather than null, and each
            // assignment raises a change notification.
            Token = String.Empty;
            Text = String.Empty;
            Hint = String.Empty;
            Uri = String.Empty;
            DisplayName = String.Empty;
        }
    }
}
