/*
 * Loads a project-team configuration from an XML file into objects. ProjectTeamInfo opens the file
 * and deserializes it with XmlSerializer into a ProjectTeamInfocfg root, which holds a list of
 * ProjectTeamItemcfg rows. Each row carries its values as XML attributes, and a row can also build
 * a label for its certification materials.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PMSTBZiXinBiao.DataHelper
{
    public class ProjectTeamInfoHelper
    {
        /// <summary>
        /// Returns null when the file is missing, so callers must check for null. A file that
        /// exists but is malformed makes Deserialize throw InvalidOperationException instead.
        /// </summary>
        public static ProjectTeamInfocfg ProjectTeamInfo(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(ProjectTeamInfocfg));
            // The using block disposes the file stream once Deserialize returns. The XmlTextReader
            // is not disposed separately; it only reads from that stream.
            using (FileStream fsRead = File.OpenRead(fileName))
            {
                XmlTextReader xmlReader = new XmlTextReader(fsRead);
                // With DTDs prohibited and no resolver, a DOCTYPE in the file makes reading throw,
                // and no external entities or resources are fetched.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.XmlResolver = null;
                return (ProjectTeamInfocfg)serializer.Deserialize(xmlReader);
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "ProjectTeamInfocfg")]
    public class ProjectTeamInfocfg
    {
        /// <summary>
        /// Creating the list here means a file with no ProjectTeamItemcfg elements still gives an
        /// empty list, not null.
        /// </summary>
        public ProjectTeamInfocfg()
        {
            this.ProjectTeamItemcfg = new List<ProjectTeamItemcfg>();
        }

        /// <summary>
        /// No wrapper element is used, so items appear as repeated direct children of the root
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProjectTeamItemcfg")]
        public List<ProjectTeamItemcfg> ProjectTeamItemcfg { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("ProjectTeamItemcfg")]
    public class ProjectTeamItemcfg
    {
        [System.Xml.Serialization.XmlAttributeAttribute("Idx")]
        public int Idx { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("ProjTeamID")]
        public string ProjTeamID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PositionName")]
        public string PositionName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PersonalSex")]
        public string PersonalSex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PersonalAge")]
        public string PersonalAge { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PersonalID")]
        public string PersonalID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PositionalTitles")]
        public string PositionalTitles { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute("CertificateName")]
        public string CertificateName { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute("Level")]
        public string Level { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute("CertificateNum")]
        public string CertificateNum { get; set; }

        /// <summary>
        /// The attribute name comes from the property name. When the attribute is absent, the value
        /// stays an empty string rather than null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string CertificationMaterials { get; set; } = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute("Special")]
        public string Special { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("SpecialYeas")]
        public string SpecialYeas { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PaymentStartDate")]
        public string PaymentStartDate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("PaymentEndDate")]
        public string PaymentEndDate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("WorkDate")]
        public string WorkDate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("AttendanceRate")]
        public string AttendanceRate { get; set; }

        /// <summary>
        /// Idx and Type are ints and State is a bool, so attribute text that does not parse as an
        /// XML integer or boolean makes the whole deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public int Type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("State")]
        public bool State { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute("States")]
        public bool States { get; set; } = false;

        /// <summary>
        /// A null PositionName or Name adds nothing to the text. For example, PositionName "A" and
        /// Name "B" give "AB证明材料".
        /// </summary>
        public string GetCertificationMaterialsName()
        {
            return $"{PositionName}{Name}证明材料";
        }
    }
}
