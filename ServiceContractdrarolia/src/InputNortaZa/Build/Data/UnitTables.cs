/*
 * Model for one specialty project inside a unit project's list. It holds fee summary rows,
 * standard rates, bill and measure lists, other items, provisional sums and prices, day work, the
 * general-contracting fee, and per-resource consumption. Mixed tables put titles and records into
 * one List<object> in file order, so consumers must type-test each item. Only the fee summary
 * list, the organisational-measure list and each Items list start empty. The standard-rate,
 * other-items, provisional-price and consumption lists, and every single child table, are null
 * when their element is missing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
    /// <summary>
    /// 专业工程：费用汇总、标准费率、清单、措施、其他项目与人材机消耗量
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 专业工程列表
    {
        /// <summary>
        /// Pre-created, so it is empty rather than null when the summary element is absent.
        /// </summary>
        [XmlArray("工程项目费用汇总表"), XmlArrayItem("工程项目费用汇总表记录")]
        public List<工程项目费用汇总表记录> 工程项目费用汇总表 { get; set; } = new List<工程项目费用汇总表记录>();

        /// <summary>
        /// Not pre-created: the list is null when the 标准费率表 wrapper element is missing, unlike the
        /// summary list above.
        /// </summary>
        [XmlArray("标准费率表"), XmlArrayItem("标准费率明细表")]
        public List<标准费率明细表> 标准费率表 { get; set; }

        [XmlElement("分部分项工程量清单表")]
        public 分部分项工程量清单表 分部分项工程量清单表 { get; set; }

        [XmlElement("技术措施项目清单表")]
        public 技术措施项目清单表 技术措施项目清单表 { get; set; }

        [XmlArray("组织措施项目清单表"), XmlArrayItem("组织措施项目清单表记录")]
        public List<组织措施项目清单表记录> 组织措施项目清单表 { get; set; } = new List<组织措施项目清单表记录>();

        /// <summary>
        /// The list items are title elements. Their class is defined outside this file, and the
        /// list is null when the wrapper is missing.
        /// </summary>
        [XmlArray("其他项目清单表"), XmlArrayItem("其他项目清单表标题")]
        public List<其他项目清单表标题> 其他项目清单表 { get; set; }

        [XmlElement("暂列金额明细表")]
        public 暂列金额明细表 暂列金额明细表 { get; set; }

        [XmlArray("暂估价表"), XmlArrayItem("暂估价表记录")]
        public List<暂估价表记录> 暂估价表 { get; set; }

        [XmlElement("计日工表")]
        public 计日工表 计日工表 { get; set; }

        [XmlElement("总承包服务费项目表")]
        public 总承包服务费项目表 总承包服务费项目表 { get; set; }

        /// <summary>
        /// Null when the wrapper element is absent, so callers must check it before enumerating.
        /// </summary>
        [XmlArray("专业人材机消耗量表"), XmlArrayItem("专业人材机消耗量表记录")]
        public List<专业人材机消耗量表记录> 专业人材机消耗量表 { get; set; }

        [XmlAttribute] public string 专业工程代码 { get; set; }
        [XmlAttribute] public string 专业工程名称 { get; set; }
    }

    /// <summary>
    /// 费用类别对应变量表 ZyConfig.FeeVarList（如 1211 安全文明施工费、14 规费、15 税金）
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 工程项目费用汇总表记录
    {
        /// <summary>
        /// 序号 is a string, so the sequence text is kept exactly as written.
        /// </summary>
        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 费用名称 { get; set; }
        [XmlAttribute] public string 费用计算式 { get; set; }
        [XmlAttribute] public decimal 费率 { get; set; }
        [XmlAttribute] public decimal 金额 { get; set; }
        /// <summary>
        /// An int code. Index.PMS2, which the variable table keys on, is a string, so the two need
        /// a conversion before they can be compared.
        /// </summary>
        [XmlAttribute] public int 费用类别 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 标准费率明细表
    {
        [XmlAttribute] public string 序号 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        /// <summary>
        /// 类别 is the code that the standard-rate variable list is keyed by.
        /// </summary>
        [XmlAttribute] public int 类别 { get; set; }
        [XmlAttribute] public decimal 费率 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 分部分项工程量清单表
    {
        /// <summary>
        /// Two XmlElement attributes on one List&lt;object&gt; let the serializer choose the CLR
        /// type by element name. For example, a title followed by two records reads as [标题, 记录,
        /// 记录], which keeps each record after its heading. Child elements with other names are
        /// skipped.
        /// </summary>
        [XmlElement("分部分项工程量清单表标题", typeof(分部分项工程量清单表标题))]
        [XmlElement("分部分项工程量清单表记录", typeof(分部分项工程量清单表记录))]
        public List<object> Items { get; set; } = new List<object>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 技术措施项目清单表
    {
        [XmlElement("技术措施项目清单表标题", typeof(技术措施项目清单表标题))]
        [XmlElement("技术措施项目清单表记录", typeof(技术措施项目清单表记录))]
        public List<object> Items { get; set; } = new List<object>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 暂列金额明细表
    {
        /// <summary>
        /// Provisional-sum headings and detail rows share one list in document order, just like the
        /// bill list.
        /// </summary>
        [XmlElement("暂列金额项目标题", typeof(暂列金额项目标题))]
        [XmlElement("暂列金额明细表记录", typeof(暂列金额明细表记录))]
        public List<object> Items { get; set; } = new List<object>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 计日工表
    {
        [XmlElement("计日工表标题", typeof(计日工表标题))]
        [XmlElement("计日工表记录", typeof(计日工表记录))]
        public List<object> Items { get; set; } = new List<object>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 总承包服务费项目表
    {
        /// <summary>
        /// Fee headings and records come back interleaved, and each one must be type-tested.
        /// </summary>
        [XmlElement("总承包服务费项目标题", typeof(总承包服务费项目标题))]
        [XmlElement("总承包服务费项目表记录", typeof(总承包服务费项目表记录))]
        public List<object> Items { get; set; } = new List<object>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 专业人材机消耗量表记录
    {
        /// <summary>
        /// Matches 人材机汇总表记录.人材机ID in the project-level summary. The quantity and amount here belong
        /// to the enclosing specialty.
        /// </summary>
        [XmlAttribute] public int 人材机ID { get; set; }
        [XmlAttribute] public decimal 消耗量 { get; set; }
        [XmlAttribute] public decimal 合价 { get; set; }
    }
}
