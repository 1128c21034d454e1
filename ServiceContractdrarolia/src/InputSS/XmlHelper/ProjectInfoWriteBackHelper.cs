/*
 * Configuration that says which values read from an imported pricing file are written back to
 * which project-information items, grouped by an InfoSummaryTitle Token. A loader deserializes it
 * from a UTF-8 file. InfoAttributeItem.Value is marked XmlIgnore, so it is never read from or
 * written to the file. It holds only the value taken during an import.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.InputSS.XmlHelper
{
    /// <summary>
    /// 回写配置（InfoBackVar.xml）：导入的计价文件中的数据项（SsValue，属性名）写回到项目信息的哪一项（Token）
    /// </summary>
    [Serializable]
    [XmlRoot("ProjectInfoConfig")]
    public class ProjectInfoConfig
    {
        /// <summary>
        /// InfoSummaryTitle elements repeat directly under the root, with no wrapper. Groups are
        /// kept in file order, and duplicate Tokens are kept as separate entries.
        /// </summary>
        [XmlElement("InfoSummaryTitle")]
        public List<InfoSummaryTitle> InfoSummaryTitles { get; set; } = new List<InfoSummaryTitle>();
    }

    /// <summary>
    /// 一组回写项，Token 为 zb（招标）或 tb（投标）
    /// </summary>
    [Serializable]
    public class InfoSummaryTitle
    {
        [XmlAttribute("Token")]
        public string Token { get; set; } = string.Empty;

        /// <summary>
        /// Each AttributeItem pairs a project-info Token with the SsValue item name to read.
        /// </summary>
        [XmlElement("AttributeItem")]
        public List<InfoAttributeItem> AttributeItems { get; set; } = new List<InfoAttributeItem>();
    }

    [Serializable]
    public class InfoAttributeItem
    {
        /// <summary>
        /// 项目信息项的标识
        /// </summary>
        [XmlAttribute("Token")]
        public string Token { get; set; } = string.Empty;

        /// <summary>
        /// 计价文件中数据项的名称
        /// </summary>
        [XmlAttribute("SsValue")]
        public string SsValue { get; set; } = string.Empty;

        /// <summary>
        /// 导入时取得的值
        /// </summary>
        [XmlIgnore]
        public object Value { get; set; }
    }

    /// <summary>
    /// Only loads the configuration. It does no check of Token or SsValue, so unexpected entries
    /// come back as they are in the file.
    /// </summary>
    public static class ProjectInfoWriteBackHelper
    {
        public static ProjectInfoConfig LoadProjectInfoConfig(string path)
        {
            return XmlSerializerHelper.XmlDeserializeFromFile<ProjectInfoConfig>(path, Encoding.UTF8);
        }
    }
}
