/*
 * Object model that XmlSerializer fills from the root element of an imported pricing result file.
 * Data runs from the root through the project, tender, control-price and bid tables to 项目数据信息.
 * That element holds the whole-project fee summary with its unit and specialty rows, the per-unit
 * project lists, and the project-wide resource summary. Scalar values are XML attributes. A
 * decimal or int attribute that is missing stays 0, so a zero amount can't be told apart from an
 * absent one. Every list here is pre-created, so a missing element gives an empty list rather than
 * null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
    /// <summary>
    /// 浙江省建设工程计价成果文件数据标准（XML 根元素）
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class 浙江省建设工程计价成果文件数据标准
    {
        /// <summary>
        /// Single child elements like this one are not pre-created. Each is null when its element
        /// is absent, so callers must check it before reading its attributes.
        /// </summary>
        [XmlElement("建设项目信息表")]
        public 建设项目信息表 建设项目信息表 { get; set; }

        [XmlElement("建设项目招标信息表")]
        public 建设项目招标信息表 建设项目招标信息表 { get; set; }

        [XmlElement("建设项目招标控制价信息表")]
        public 建设项目招标控制价信息表 建设项目招标控制价信息表 { get; set; }

        [XmlElement("建设项目投标报价信息表")]
        public 建设项目投标报价信息表 建设项目投标报价信息表 { get; set; }

        /// <summary>
        /// 项目数据信息 carries all the cost detail. It is null when that element is missing, even though
        /// the lists inside it always start empty.
        /// </summary>
        [XmlElement("项目数据信息")]
        public 项目数据信息 项目数据信息 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 建设项目信息表
    {
        [XmlAttribute] public string 项目编号 { get; set; }
        [XmlAttribute] public string 项目名称 { get; set; }
        [XmlAttribute] public string 建设单位 { get; set; }
        /// <summary>
        /// The lock number is read as plain attribute text. XmlSerializer applies no format check
        /// to it.
        /// </summary>
        [XmlAttribute] public string 预算锁号 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 建设项目招标信息表
    {
        [XmlAttribute] public string 招标人 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 建设项目招标控制价信息表
    {
        /// <summary>
        /// A non-nullable decimal. A missing attribute leaves 0, and text that isn't a valid
        /// xs:decimal makes deserialization fail.
        /// </summary>
        [XmlAttribute] public decimal 招标控制价金额 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 建设项目投标报价信息表
    {
        [XmlAttribute] public string 投标人 { get; set; }
        /// <summary>
        /// The bid total is read as a decimal from the attribute as written. Nothing here checks it
        /// against the control price or against the unit amounts.
        /// </summary>
        [XmlAttribute] public decimal 投标总价 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 项目数据信息
    {
        [XmlElement("整体工程信息表")]
        public 整体工程信息表 整体工程信息表 { get; set; }

        /// <summary>
        /// XmlElement on a list means repeated 单位工程列表 elements sit directly under 项目数据信息, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("单位工程列表")]
        public List<单位工程列表> 单位工程列表 { get; set; } = new List<单位工程列表>();

        /// <summary>
        /// XmlArray with XmlArrayItem expects one wrapper element, 人材机汇总表, that holds 人材机汇总表记录
        /// children.
        /// </summary>
        [XmlArray("人材机汇总表"), XmlArrayItem("人材机汇总表记录")]
        public List<人材机汇总表记录> 人材机汇总表 { get; set; } = new List<人材机汇总表记录>();
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 整体工程信息表
    {
        /// <summary>
        /// Unit rows repeat directly under 整体工程信息表, and each row holds its own specialty rows.
        /// </summary>
        [XmlElement("单位工程信息表")]
        public List<单位工程信息表> 单位工程信息表 { get; set; } = new List<单位工程信息表>();
    }

    /// <summary>
    /// 单位工程的费用汇总；每个属性（费用项）以其名称对应变量表 DwConfig
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 单位工程信息表
    {
        /// <summary>
        /// Specialty rows repeat directly inside each unit row, with no wrapper.
        /// </summary>
        [XmlElement("专业工程信息表")]
        public List<专业工程信息表> 专业工程信息表 { get; set; } = new List<专业工程信息表>();

        [XmlAttribute] public string 单位工程代码 { get; set; }
        [XmlAttribute] public string 单位工程名称 { get; set; }
        /// <summary>
        /// The unit amount and the fee totals below are read independently. This model does not
        /// check that they add up.
        /// </summary>
        [XmlAttribute] public decimal 单位工程金额 { get; set; }
        [XmlAttribute] public decimal 人工费合计 { get; set; }
        [XmlAttribute] public decimal 材料费合计 { get; set; }
        [XmlAttribute] public decimal 机械费合计 { get; set; }
        [XmlAttribute] public decimal 利润合计 { get; set; }
        [XmlAttribute] public decimal 安全文明施工费合计 { get; set; }
        [XmlAttribute] public decimal 规费合计 { get; set; }
        [XmlAttribute] public decimal 税金合计 { get; set; }
        [XmlAttribute] public decimal 专业工程暂估价合计 { get; set; }
        [XmlAttribute] public decimal 材料暂估价合计 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 专业工程信息表
    {
        [XmlAttribute] public string 专业工程代码 { get; set; }
        [XmlAttribute] public string 专业工程名称 { get; set; }
        /// <summary>
        /// 专业类型，对应变量表 TypeConfig 的 In
        /// </summary>
        [XmlAttribute] public int 专业类型 { get; set; }
        /// <summary>
        /// A decimal amount. It is 0 when the attribute is missing.
        /// </summary>
        [XmlAttribute] public decimal 专业工程金额 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 单位工程列表
    {
        [XmlElement("专业工程列表")]
        public List<专业工程列表> 专业工程列表 { get; set; } = new List<专业工程列表>();

        [XmlAttribute] public string 单位工程代码 { get; set; }
        [XmlAttribute] public string 单位工程名称 { get; set; }
    }

    /// <summary>
    /// 人材机汇总表的一条资源；人材机类别 10 人工、11 材料、12 机械、13 商品混凝土、14 商品砂浆；
    /// 招标材料 1 为暂估材料
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class 人材机汇总表记录
    {
        /// <summary>
        /// The resource key. 专业人材机消耗量表记录 has a field with the same name and type.
        /// </summary>
        [XmlAttribute] public int 人材机ID { get; set; }
        [XmlAttribute] public string 编码 { get; set; }
        [XmlAttribute] public string 名称 { get; set; }
        [XmlAttribute] public string 规格型号 { get; set; }
        [XmlAttribute] public string 单位 { get; set; }
        [XmlAttribute] public decimal 消耗量 { get; set; }
        [XmlAttribute] public decimal 实际价 { get; set; }
        [XmlAttribute] public int 人材机类别 { get; set; }
        /// <summary>
        /// A bool attribute accepts only xs:boolean text ("true", "false", "1" or "0"). Anything
        /// else makes deserialization fail.
        /// </summary>
        [XmlAttribute] public bool 主要材料 { get; set; }
        [XmlAttribute] public bool 甲供材料 { get; set; }
        /// <summary>
        /// This field is an int, not a bool. Values other than 0 and 1 are kept as they are.
        /// </summary>
        [XmlAttribute] public int 招标材料 { get; set; }
        [XmlAttribute] public string 备注 { get; set; }
    }
}
