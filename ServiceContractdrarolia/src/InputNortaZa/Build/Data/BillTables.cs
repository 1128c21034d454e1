/*
 * XmlSerializer model for two parallel sets of bill tables, the 分部分项 set and the 技术措施 set, each
 * with the same four-level shape. A title's Items list holds nested titles and records in document
 * order, so titles can nest to any depth. A record carries repeated analysis rows, analysis rows
 * can contain further analysis rows, and both carry rows that point to a resource by 人材机ID. All
 * scalar data sits in XML attributes. A missing numeric attribute leaves 0, so an absent value
 * can't be told from a zero, and text that doesn't parse as the numeric type makes deserialization
 * throw.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 分部分项工程量清单表标题
    {
        /// <summary>
        /// The two XmlElement attributes let one List&lt;object&gt; take both child element names,
        /// creating a title or a record according to the name, so readers have to test each item's
        /// type. Example: a title whose children are a record and then a title yields Items holding
        /// a 记录 and then a 标题. Child elements with other names are ignored, and the list starts
        /// empty rather than null.
        /// </summary>
        [XmlElement("分部分项工程量清单表标题", typeof(分部分项工程量清单表标题))]
        [XmlElement("分部分项工程量清单表记录", typeof(分部分项工程量清单表记录))]
        public List<object> Items { get; set; } = new List<object>();

        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        /// <summary>
        /// 合价 is read as given; nothing here checks it against the totals of the title's children.
        /// </summary>
        [XmlAttribute] public decimal 合价 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    /// <summary>
    /// 一条分部分项清单；数据类型 2 附加清单、4 暂估单价项目
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 分部分项工程量清单表记录
    {
        /// <summary>
        /// XmlElement on a list reads repeated children inline, with no wrapper element. Unlike
        /// Items, this list isn't initialised.
        /// </summary>
        [XmlElement("分部分项综合单价分析表")]
        public List<分部分项综合单价分析表> 分部分项综合单价分析表 { get; set; }

        [XmlElement("分部分项综合单价工料机分析表")]
        public List<分部分项综合单价工料机分析表> 分部分项综合单价工料机分析表 { get; set; }

        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 项目编码 { get; set; }
        [XmlAttribute] public string 项目名称 { get; set; }
        [XmlAttribute] public string 项目特征 { get; set; }
        [XmlAttribute] public string 计量单位 { get; set; }
        /// <summary>
        /// Quantity, unit price and total are three independent attributes, and the model computes
        /// nothing. As a result, 工程数量 × 综合单价 need not equal 综合合价 in the data read.
        /// </summary>
        [XmlAttribute] public decimal 工程数量 { get; set; }
        [XmlAttribute] public decimal 综合单价 { get; set; }
        [XmlAttribute] public decimal 综合合价 { get; set; }
        [XmlAttribute] public decimal 人工费 { get; set; }
        [XmlAttribute] public decimal 材料费 { get; set; }
        [XmlAttribute] public decimal 机械费 { get; set; }
        [XmlAttribute] public decimal 管理费 { get; set; }
        [XmlAttribute] public decimal 利润 { get; set; }
        [XmlAttribute] public decimal 风险费用 { get; set; }
        [XmlAttribute] public decimal 未计价材料费 { get; set; }
        [XmlAttribute] public decimal 暂估合价 { get; set; }
        [XmlAttribute] public decimal 暂定综合单价 { get; set; }
        [XmlAttribute] public decimal 控制价金额 { get; set; }
        [XmlAttribute] public decimal 最低限价 { get; set; }
        [XmlAttribute] public decimal 最高限价 { get; set; }
        /// <summary>
        /// Any int is accepted: the values listed in the summary are not enforced, and a missing
        /// attribute reads as 0.
        /// </summary>
        [XmlAttribute] public int 数据类型 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    /// <summary>
    /// 清单下的定额（可再含定额），及其人材机
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 分部分项综合单价分析表
    {
        /// <summary>
        /// The suffix 1 exists because C# forbids a member named like its enclosing type. The
        /// element name stays 分部分项综合单价分析表, so an analysis row nests rows of its own type.
        /// </summary>
        [XmlElement("分部分项综合单价分析表")]
        public List<分部分项综合单价分析表> 分部分项综合单价分析表1 { get; set; }

        [XmlElement("分部分项综合单价工料机分析表")]
        public List<分部分项综合单价工料机分析表> 分部分项综合单价工料机分析表 { get; set; }

        [XmlAttribute] public string 编码 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        [XmlAttribute] public string 单位 { get; set; }
        [XmlAttribute] public decimal 数量 { get; set; }
        [XmlAttribute] public decimal 单价 { get; set; }
        [XmlAttribute] public decimal 合价 { get; set; }
        [XmlAttribute] public decimal 人工费 { get; set; }
        [XmlAttribute] public decimal 材料费 { get; set; }
        [XmlAttribute] public decimal 机械费 { get; set; }
        [XmlAttribute] public decimal 管理费 { get; set; }
        [XmlAttribute] public decimal 利润 { get; set; }
        [XmlAttribute] public decimal 风险费用 { get; set; }
        [XmlAttribute] public decimal 未计价材料费 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 分部分项综合单价工料机分析表
    {
        /// <summary>
        /// An int key only; nothing in this model resolves it to a resource.
        /// </summary>
        [XmlAttribute] public int 人材机ID { get; set; }
        [XmlAttribute] public decimal 消耗量 { get; set; }
        [XmlAttribute] public decimal 合价 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 技术措施项目清单表标题
    {
        /// <summary>
        /// Uses the same mixed list as the 分部分项 title, but this title's amount attribute is 金额
        /// rather than 合价.
        /// </summary>
        [XmlElement("技术措施项目清单表标题", typeof(技术措施项目清单表标题))]
        [XmlElement("技术措施项目清单表记录", typeof(技术措施项目清单表记录))]
        public List<object> Items { get; set; } = new List<object>();

        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        [XmlAttribute] public decimal 金额 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 技术措施项目清单表记录
    {
        [XmlElement("技术措施清单综合单价分析表")]
        public List<技术措施清单综合单价分析表> 技术措施清单综合单价分析表 { get; set; }

        [XmlElement("技术措施清单综合单价工料机分析表")]
        public List<技术措施清单综合单价工料机分析表> 技术措施清单综合单价工料机分析表 { get; set; }

        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 项目编码 { get; set; }
        [XmlAttribute] public string 项目名称 { get; set; }
        [XmlAttribute] public string 项目特征 { get; set; }
        [XmlAttribute] public string 计量单位 { get; set; }
        [XmlAttribute] public decimal 工程数量 { get; set; }
        [XmlAttribute] public decimal 综合单价 { get; set; }
        [XmlAttribute] public decimal 综合合价 { get; set; }
        [XmlAttribute] public decimal 人工费 { get; set; }
        [XmlAttribute] public decimal 材料费 { get; set; }
        [XmlAttribute] public decimal 机械费 { get; set; }
        [XmlAttribute] public decimal 管理费 { get; set; }
        [XmlAttribute] public decimal 利润 { get; set; }
        /// <summary>
        /// Named 风险费 here but 风险费用 in the 分部分项 record and in both analysis tables, so this XML
        /// attribute name differs between the record types.
        /// </summary>
        [XmlAttribute] public decimal 风险费 { get; set; }
        [XmlAttribute] public decimal 未计价材料费 { get; set; }
        [XmlAttribute] public decimal 暂估合价 { get; set; }
        [XmlAttribute] public decimal 暂定综合单价 { get; set; }
        [XmlAttribute] public decimal 控制价金额 { get; set; }
        [XmlAttribute] public decimal 最低限价 { get; set; }
        [XmlAttribute] public decimal 最高限价 { get; set; }
        [XmlAttribute] public int 数据类型 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 技术措施清单综合单价分析表
    {
        /// <summary>
        /// The suffix 1 has the same reason as on 分部分项综合单价分析表1.
        /// </summary>
        [XmlElement("技术措施清单综合单价分析表")]
        public List<技术措施清单综合单价分析表> 技术措施清单综合单价分析表1 { get; set; }

        [XmlElement("技术措施清单综合单价工料机分析表")]
        public List<技术措施清单综合单价工料机分析表> 技术措施清单综合单价工料机分析表 { get; set; }

        [XmlAttribute] public string 编码 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        [XmlAttribute] public string 单位 { get; set; }
        [XmlAttribute] public decimal 数量 { get; set; }
        [XmlAttribute] public decimal 单价 { get; set; }
        [XmlAttribute] public decimal 合价 { get; set; }
        [XmlAttribute] public decimal 人工费 { get; set; }
        [XmlAttribute] public decimal 材料费 { get; set; }
        [XmlAttribute] public decimal 机械费 { get; set; }
        [XmlAttribute] public decimal 管理费 { get; set; }
        [XmlAttribute] public decimal 利润 { get; set; }
        [XmlAttribute] public decimal 风险费用 { get; set; }
        [XmlAttribute] public decimal 未计价材料费 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 技术措施清单综合单价工料机分析表
    {
        /// <summary>
        /// Its fields match the 分部分项 resource row, but the two are separate types, each bound to
        /// its own element name.
        /// </summary>
        [XmlAttribute] public int 人材机ID { get; set; }
        [XmlAttribute] public decimal 消耗量 { get; set; }
        [XmlAttribute] public decimal 合价 { get; set; }
    }
}
