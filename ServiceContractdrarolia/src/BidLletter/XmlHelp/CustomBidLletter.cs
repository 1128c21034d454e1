/*
 * Defines the XML shape of a report attachment list and loads and saves it. The root element
 * "CustomBidLletter" holds repeated "Report" elements. Each Report carries Token, FileName and
 * FilePath attributes and repeated "Item" children. Each Item carries Name, Attribute and Value
 * attributes. LoadReportConfig reads a file into this tree, or returns an empty root when the file
 * does not exist. SaveReportConfig writes a tree back to a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.BidLletter.XmlHelp
{
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "CustomBidLletter")]
    public class CustomBidLletterNode
    {
        public CustomBidLletterNode()
        {
            // The list is created here so a root with no Report elements still yields an empty
            // list rather than null when deserialized.
            BidLletterReports = new List<BidLletterReport>();
        }
        /// <summary>
        /// XmlElement on a list writes each entry as a sibling "Report" element directly under the
        /// root, with no wrapping collection element.
        /// </summary>
        [XmlElement("Report")]
        public List<BidLletterReport> BidLletterReports { set; get; }
    }


    /// <summary>
    /// PDF报表附件查询
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Report")]
    public class BidLletterReport
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BidLletterReport()
        {
            AttributeItems = new List<AttributeItem>();
        }
        [System.Xml.Serialization.XmlAttribute("Token")]
        public string Token { get; set; }
        [XmlAttribute("FileName")]
        public string FileName { get; set; }
        [XmlAttribute("FilePath")]
        public string FilePath { get; set; }
        [XmlElement("Item")]
        public List<AttributeItem> AttributeItems { get; set; }
    }
    [Serializable]
    [XmlRoot("Item")]
    public class AttributeItem
    {
        /// <summary>
        /// 构造
        /// </summary>
        public AttributeItem()
        {
            // IsEnable is marked XmlIgnore, so it is never read from or written to the file; every
            // item loaded by LoadReportConfig starts as true.
            IsEnable = true;
        }
        /// <summary>
        /// 类型
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }
        /// <summary>
        /// 属性
        /// </summary>
        [XmlAttribute("Attribute")]
        public string Attribute { get; set; }
        /// <summary>
        /// 附属值
        /// </summary>
        [XmlAttribute("Value")]
        public string Value { get; set; }
        /// <summary>
        /// 是否可以勾选radiobutton
        /// </summary>
        [XmlIgnore]
        public bool IsEnable { get; set; }
    }

    /// <summary>
    /// 报表工具
    /// </summary>
    public static class CustomBidLletterHelper
    {
        /// <summary>
        /// 载入保存的报表属性文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static CustomBidLletterNode LoadReportConfig(string fileName)
        {
            // A missing file is not an error: control falls through to return a fresh, empty root;
            // a file that exists but holds invalid XML makes Deserialize throw instead.
            if (File.Exists(fileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CustomBidLletterNode));
                using (var fs = File.OpenRead(fileName))
                {
                    using (XmlTextReader reader = new XmlTextReader(fs))
                    {
                        // With DTD processing prohibited, a document containing a DOCTYPE
                        // declaration throws during reading instead of being parsed.
                        reader.DtdProcessing = DtdProcessing.Prohibit;
                        return (CustomBidLletterNode)serializer.Deserialize(reader);
                    }
                }
            }

            return new CustomBidLletterNode();
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="cf"></param>
        public static void SaveReportConfig(string path, CustomBidLletterNode cf)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CustomBidLletterNode));
            // 文件流操作
            FileStream writer = new FileStream(path, FileMode.Create);
            // FileMode.Create replaces any existing file at path, or creates it, before the
            // serialized XML is written.
            serializer.Serialize(writer, cf);
            writer.Close();
        }
    }
}
