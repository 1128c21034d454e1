/*
 * Root model of a project's configuration. It holds version and GUID attributes plus pre-created
 * summaries, attachments, two directory trees, sing-tender items, extra parameters and evaluation
 * points. Because each nested object is created up front, an absent element leaves an empty object
 * rather than null, and serializing writes it back out as an empty element.
 */
using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    /// <summary>
    /// 工程配置（Configuration.xml）：项目信息、附件、目录、唱标项、附加参数、评分点
    /// </summary>
    [Serializable]
    [XmlRoot("Configuration")]
    public class Configuration
    {
        /// <summary>
        /// Version, AddVersion and both GUIDs are plain strings that are not parsed or checked
        /// here.
        /// </summary>
        [XmlAttribute("Version")]
        public string Version { get; set; }

        /// <summary>
        /// 补充文件版本
        /// </summary>
        [XmlAttribute("AddVersion")]
        public string AddVersion { get; set; }

        [XmlAttribute("PrjGuid")]
        public string PrjGuid { get; set; }

        /// <summary>
        /// 投标文件标识
        /// </summary>
        [XmlAttribute("TbGuid")]
        public string TbGuid { get; set; }

        [XmlElement("Summarys")]
        public Summarys Summarys { get; set; } = new Summarys();

        [XmlElement("Attachments")]
        public Attachments Attachments { get; set; } = new Attachments();

        /// <summary>
        /// FileDirectorys and TbDirectorys share the type FileDirectorys but serialize under
        /// different element names, Directorys and TbDirectorys.
        /// </summary>
        [XmlElement("Directorys")]
        public FileDirectorys FileDirectorys { get; set; } = new FileDirectorys();

        /// <summary>
        /// 招标文件规定的投标文件目录
        /// </summary>
        [XmlElement("TbDirectorys")]
        public FileDirectorys TbDirectorys { get; set; } = new FileDirectorys();

        [XmlElement("SingTenders")]
        public SingTenders SingTenders { get; set; } = new SingTenders();

        /// <summary>
        /// Extra parameters are stored as Token/Value pairs under Adds.
        /// </summary>
        [XmlElement("Adds")]
        public Adds Adds { get; set; } = new Adds();

        [XmlElement("EvaluationPoints")]
        public EvaluationPoints EvaluationPoints { get; set; } = new EvaluationPoints();
    }
}
