/*
 * Maps the check configuration XML. The root "Checks" holds one "RuleSpecial" and one "Rule"
 * element, and each of those holds repeated "CheckItem" entries described by ConfgItem. The
 * constructors create every nested object and list up front. Because of this, a file that leaves
 * out a section deserializes to empty lists rather than nulls. Attributes missing from a CheckItem
 * keep the defaults set in ConfgItem's constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.Check.Enties
{
    /// <summary>
    /// 检查配置
    /// </summary>
    [Serializable]
    [XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "Checks")]
    public class CheckConfig
    {
        /// <summary>
        /// 规则--特殊
        /// </summary>
        [XmlElement("RuleSpecial")]
        public CheckRuleSpecial RuleSpecial { get; set; }


        /// <summary>
        /// 规则--普通
        /// </summary>
        [XmlElement("Rule")]
        public CheckRule Rule { get; set; }

        /// <summary>
        /// XmlSerializer runs this parameterless constructor and then overwrites only the elements
        /// present in the file, so an absent RuleSpecial or Rule stays an empty instance.
        /// </summary>
        public CheckConfig()
        {
            RuleSpecial = new CheckRuleSpecial();
            Rule = new CheckRule();
        }
    }


    /// <summary>
    /// 特殊的规则
    /// </summary>
    [Serializable]
    [XmlRoot("RuleSpecial")]
    public class CheckRuleSpecial
    {
        /// <summary>
        /// 检查项目
        /// </summary>
        [XmlElement("CheckItem")]
        public List<ConfgItem> CheckList { get; set; }

        public CheckRuleSpecial()
        {
            // Because of XmlElement, CheckItem entries sit directly inside RuleSpecial with no
            // wrapper; an element with no entries leaves this list empty.
            CheckList = new List<ConfgItem>();
        }
    }

    /// <summary>
    /// 规则
    /// </summary>
    [Serializable]
    [XmlRoot("Rule")]
    public class CheckRule
    {
        /// <summary>
        /// 检查项目
        /// </summary>
        [XmlElement("CheckItem")]
        public List<ConfgItem> CheckList { get; set; }

        public CheckRule()
        {
            // Same layout as CheckRuleSpecial: CheckItem entries are direct children of Rule.
            CheckList = new List<ConfgItem>();
        }
    }

    /// <summary>
    /// 投标人项
    /// </summary>
    [Serializable]
    [XmlRoot("CheckItem")]
    public class ConfgItem
    {
        /// <summary>
        /// 校验项名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 检查类名
        /// </summary>
        [XmlAttribute("CheckClassName")]
        public string CheckClassName { get; set; }

        /// <summary>
        /// 字典标识
        /// </summary>
        [XmlAttribute("MarkCode")]
        public string MarkCode { get; set; }

        /// <summary>
        /// 计算表达式
        /// </summary>
        [XmlAttribute("Jsjs")]
        public string Jsjs { get; set; }

        /// <summary>费用值 。基础值
        /// 
        /// </summary>
        [XmlAttribute("Fee")]
        public string Fee { get; set; }

        /// <summary>
        /// 小数点位数
        /// </summary>
        [XmlAttribute("DoubleDecimal")]
        public int DoubleDecimal { get; set; }

        /// <summary>
        /// 浮动范围
        /// </summary>
        [XmlAttribute("DoubleRange")]
        public double DoubleRange { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [XmlAttribute("Descption")]
        public string Descption { get; set; }
        /// <summary>
        /// 组
        /// </summary>
        [XmlAttribute("Group")]
        public string Group { get; set; }
        /// <summary>
        /// 检查项是否启用[0\1]
        /// </summary>
        [XmlAttribute("Active")]
        public int Active { get; set; }

        /// <summary>
        /// 检查项是否必要[必要\选择]
        /// </summary>
        [XmlAttribute("IsMust")]
        public int IsMust { get; set; }

        /// <summary>
        /// These defaults survive for any attribute the XML omits. For example, &lt;CheckItem
        /// Name="A"/&gt; yields DoubleDecimal 2, DoubleRange 0.5, Active 1 and IsMust 1. Group is
        /// not set here, so it stays null.
        /// </summary>
        public ConfgItem()
        {
            Name = string.Empty;
            CheckClassName = string.Empty;
            MarkCode = string.Empty;
            Jsjs = string.Empty;
            Fee = string.Empty;
            // DoubleDecimal, Active and IsMust are ints, and DoubleRange is a double, so
            // non-numeric attribute text makes deserialization throw.
            DoubleDecimal = 2;
            DoubleRange = 0.5;
            Descption = string.Empty;
            Active = 1;
            IsMust = 1;
        }
    }





}
