/*
 * Loads a PrjTeamConfig from an XML file with a PrjTeamConfig root and TeamInfoConfig elements.
 * The Type, ComboName, Name and Token attributes of each element fill one entry. A missing file
 * gives null rather than an empty config, so callers must check for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PMSTBZiXinBiao.DataHelper
{
    /// <summary>
    /// 人员配置
    /// </summary>
    public class ProjectTeamInfoConfigHelper
    {
        /// <param name="fileName">     读取的文件路径</param>
        /// <returns>                          </returns>
        public static PrjTeamConfig PrjTeamConfig(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            var serializer = new XmlSerializer(typeof(PrjTeamConfig));
            using (var fs = File.OpenRead(fileName))
            {
                var xmlReader = new XmlTextReader(fs);
                // No resolver is set, so DTDs or external entities are not fetched while reading.
                xmlReader.XmlResolver = null;
                return (PrjTeamConfig)serializer.Deserialize(xmlReader);
            }
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "PrjTeamConfig")]
    public class PrjTeamConfig
    {
        public PrjTeamConfig()
        {
            TeamInfoConfig = new List<TeamInfoConfig>();
        }

        [XmlElement("TeamInfoConfig")]
        public List<TeamInfoConfig> TeamInfoConfig { get; set; }
    }

    [Serializable]
    [XmlRoot("TeamInfoConfig")]
    public class TeamInfoConfig
    {
        /// <summary>
        /// Parsed as a PbPostType member; attribute text that matches no member makes Deserialize
        /// throw InvalidOperationException.
        /// </summary>
        [XmlAttribute("Type")]
        public PbPostType Type { get; set; }

        [XmlAttribute("ComboName")]
        public string ComboName { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }
    }
}
