/*
 * Object model for the variable table. The table maps data items of a pricing file to evaluation
 * variables at the whole-project, unit, specialty and specialty-type levels. Every config object
 * and list is pre-created, so a missing section deserializes as an empty list rather than null.
 * One Index type serves every list, but what its PMS2 key stands for changes from list to list: a
 * name, a fee category, a category or a data type, as the per-list summaries state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputSS.XmlHelper
{
    /// <summary>
    /// 变量表（DzpbVar.xml）：计价软件数据项 → 电子评标变量（Mark）
    /// </summary>
    [Serializable]
    [XmlRoot("PmsIndexs")]
    public class PmsIndexs
    {
        /// <summary>
        /// 整体（建设项目）层
        /// </summary>
        [XmlElement("ZtConfig")]
        public ZtVarConfig ZtConfig { get; set; } = new ZtVarConfig();

        /// <summary>
        /// 单位工程层
        /// </summary>
        [XmlElement("DwConfig")]
        public DwVarConfig DwConfig { get; set; } = new DwVarConfig();

        /// <summary>
        /// 专业工程层
        /// </summary>
        [XmlElement("ZyConfig")]
        public ZyVarConfig ZyConfig { get; set; } = new ZyVarConfig();

        /// <summary>
        /// 专业类型
        /// </summary>
        [XmlElement("TypeConfig")]
        public ZyType TypeConfig { get; set; } = new ZyType();
    }

    /// <summary>
    /// 一个数据项的对应：PMS2 为计价文件中的编号，ChineseName 为名称，Dzpb 为电子评标变量（可为 "A,B"）
    /// </summary>
    [Serializable]
    public class Index
    {
        /// <summary>
        /// PMS2 is a string even in lists where it holds a numeric code. Matching it against int
        /// fields such as 费用类别 therefore needs a conversion.
        /// </summary>
        [XmlAttribute("PMS2")]
        public string PMS2 { get; set; } = string.Empty;

        /// <summary>
        /// Dzpb has no default, so it is null when the attribute is missing, unlike PMS2 and
        /// ChineseName. One entry can name several variables: "A,B" splits on the comma into A and
        /// B.
        /// </summary>
        [XmlAttribute("Dzpb")]
        public string Dzpb { get; set; }

        [XmlAttribute("ChineseName")]
        public string ChineseName { get; set; } = string.Empty;
    }

    /// <summary>
    /// Whole-project level: info items are matched by name.
    /// </summary>
    [Serializable]
    public class ZtVarConfig
    {
        /// <summary>
        /// 工程信息，按名称对应
        /// </summary>
        [XmlArray("Info"), XmlArrayItem("Index")]
        public List<Index> Info { get; set; } = new List<Index>();
    }

    /// <summary>
    /// Unit-project level: fee items are matched to the attribute names of 单位工程信息表.
    /// </summary>
    [Serializable]
    public class DwVarConfig
    {
        /// <summary>
        /// 单位工程费用，按名称（PMS2）对应
        /// </summary>
        [XmlArray("FeeVarList"), XmlArrayItem("Index")]
        public List<Index> FeeVarList { get; set; } = new List<Index>();
    }

    /// <summary>
    /// Specialty level. Each list below is a separate XmlArray wrapper with Index children, so the
    /// same PMS2 text can appear in two lists without any clash.
    /// </summary>
    [Serializable]
    public class ZyVarConfig
    {
        /// <summary>
        /// 工程项目费用汇总，按费用类别
        /// </summary>
        [XmlArray("FeeVarList"), XmlArrayItem("Index")]
        public List<Index> FeeVarList { get; set; } = new List<Index>();

        /// <summary>
        /// 标准费率，按类别
        /// </summary>
        [XmlArray("StdFeeVarList"), XmlArrayItem("Index")]
        public List<Index> StdFeeVarList { get; set; } = new List<Index>();

        /// <summary>
        /// 组织措施，按数据类型
        /// </summary>
        [XmlArray("OrgVarList"), XmlArrayItem("Index")]
        public List<Index> OrgVarList { get; set; } = new List<Index>();

        /// <summary>
        /// 其他项目，按类别
        /// </summary>
        [XmlArray("OtherVarList"), XmlArrayItem("Index")]
        public List<Index> OtherVarList { get; set; } = new List<Index>();

        /// <summary>
        /// 暂列金额，按类别
        /// </summary>
        [XmlArray("ZljeVarList"), XmlArrayItem("Index")]
        public List<Index> ZljeVarList { get; set; } = new List<Index>();

        /// <summary>
        /// 计日工，按名称
        /// </summary>
        [XmlArray("RgLimitedVarList"), XmlArrayItem("Index")]
        public List<Index> RgLimitedVarList { get; set; } = new List<Index>();
    }

    [Serializable]
    public class ZyType
    {
        /// <summary>
        /// A TypeList wrapper element holds repeated Type elements.
        /// </summary>
        [XmlArray("TypeList"), XmlArrayItem("Type")]
        public List<ZyTypeItem> TypeList { get; set; } = new List<ZyTypeItem>();
    }

    /// <summary>
    /// 专业类型：In 为计价文件中的专业类型，Out 为程序中的专业类型，Token 为标准费率 Mark 的前缀
    /// </summary>
    [Serializable]
    public class ZyTypeItem
    {
        /// <summary>
        /// In is a long, while 专业工程信息表.专业类型 is an int, so an int type code is widened before it is
        /// compared with In.
        /// </summary>
        [XmlAttribute("In")]
        public long In { get; set; }

        [XmlAttribute("Out")]
        public long Out { get; set; }

        /// <summary>
        /// Token defaults to empty text when the attribute is missing.
        /// </summary>
        [XmlAttribute("Token")]
        public string Token { get; set; } = string.Empty;
    }
}
