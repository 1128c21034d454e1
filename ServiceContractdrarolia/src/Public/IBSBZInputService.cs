/*
 * Maps an XML file whose root element is "Interface" and reads it from disk. The root's attributes
 * hold area, import-type, token and fee strings. A nested InputConfig element holds check-config
 * and report paths. All values stay strings and are not parsed further. LoadWholeProject is the
 * only reader: it deserializes the file with XmlSerializer, or returns an empty object when the
 * file is absent.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ServiceContract.drarolia.zb;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// The empty namespace means the root tag "Interface" must carry no XML namespace.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "Interface")]
    [Serializable]
    public class InputInterface
    {
        [XmlAttribute("Area")]
        public string Area { get; set; }

        [XmlAttribute("Denominated")]
        public string Denominated { get; set; }

        [XmlAttribute("ImportZbType")]
        public string ImportZbType { get; set; }

        [XmlAttribute("ImportKzjType")]
        public string ImportKzjType { get; set; }

        [XmlAttribute("ImportTbType")]
        public string ImportTbType { get; set; }

        [XmlAttribute("ZbDbToken")]
        public string ZbDbToken { get; set; }

        [XmlAttribute("SetQdRateFeeToken")]
        public string SetQdRateFeeToken { get; set; }

        [XmlAttribute("ZbCheckToken")]
        public string ZbCheckToken { get; set; }

        [XmlAttribute("ZbReportToken")]
        public string ZbReportToken { get; set; }

        [XmlAttribute("TbDbToken")]
        public string TbDbToken { get; set; }

        [XmlAttribute("TbCheckToken")]
        public string TbCheckToken { get; set; }

        [XmlAttribute("LockToken")]
        public string LockToken { get; set; }//锁目身份验证

        [XmlAttribute("TbReportToken")]
        public string TbReportToken { get; set; }

        [XmlAttribute("ShowFee")]
        public string ShowFee { get; set; }

        /// <summary>
        /// The child element "InputConfig" binds to this property, and the property stays null when
        /// that element is absent.
        /// </summary>
        [XmlElement("InputConfig")]
        public InputConfig InputConfiginformation { get; set; }
    }

    /// <summary>
    /// This XmlRoot only takes effect when InputConfig is serialized on its own, not when it is
    /// nested.
    /// </summary>
    [Serializable]
    [XmlRoot("InputConfig")]
    public class InputConfig
    {
        [XmlAttribute("ZbCheckConfigPath")]
        public string ZbCheckConfigPath { get; set; }

        [XmlAttribute("KzjCheckConfigPath")]
        public string KzjCheckConfigPath { get; set; }

        [XmlAttribute("TbCheckConfigPath")]
        public string TbCheckConfigPath { get; set; }

        [XmlAttribute("ZbReportPath")]
        public string ZbReportPath { get; set; }

        [XmlAttribute("KzjReportPath")]
        public string KzjReportPath { get; set; }
        [XmlAttribute("TbReportPath")]
        public string TbReportPath { get; set; }
         
    }

    public static class InputInterfaceHelper
    {
        /// <summary>
        /// 读取指定路径下的InputInterface表单，返回数据并解析表单
        /// </summary>
        /// <param name="fileName">文件名（含路径）</param>
        /// <returns></returns>
        public static InputInterface LoadWholeProject(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // A missing file gives an object whose properties, InputConfiginformation
                // included, are all null, so callers see the same result as for an empty document.
                return new InputInterface();
            }
            var xs = new XmlSerializer(typeof(InputInterface));
            using (FileStream fileStream = File.OpenRead(fileName))
            {
                var xmlReader = new System.Xml.XmlTextReader(fileStream);
                // With a null resolver, DTDs and external entities named in the file are not
                // fetched.
                xmlReader.XmlResolver = null;
                // Malformed XML makes Deserialize throw, and the using block still closes the file
                // stream.
                return (InputInterface)xs.Deserialize(xmlReader);
            }
        }
    }


}
