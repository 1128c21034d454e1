using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace SolraTra.Template
{
    /// <summary>
    /// 配置文件根节点
    /// </summary>
    /// <remarks/>
    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThrough()]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Directory
    {
        private Directorys directorysField;

        private Elements elementsField;

        private string tokenField;

        private string textField;

        private string hintField;

        private string displayNameField;

        /// <summary>
        ///  目录节点
        /// </summary>
        /// <remarks/>
        public Directorys Directorys
        {
            get
            {
                return this.directorysField;
            }
            set
            {
                this.directorysField = value;
            }
        }

        /// <summary>
        /// 资源节点
        /// </summary>
        /// <remarks/>
        public Elements Elements
        {
            get
            {
                return this.elementsField;
            }
            set
            {
                this.elementsField = value;
            }
        }

        /// <summary>
        ///索引属性
        /// </summary>
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Token
        {
            get
            {
                return this.tokenField;
            }
            set
            {
                this.tokenField = value;
            }
        }

        /// <summary>
        /// 文本属性
        /// </summary>
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <summary>
        /// 提示属性
        /// </summary>
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Hint
        {
            get
            {
                return this.hintField;
            }
            set
            {
                this.hintField = value;
            }
        }

        /// <summary>
        /// 显示名称属性
        /// </summary>
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }
    }
}
