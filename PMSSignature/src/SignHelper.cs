using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using ServiceContract.drarolia.Public;

namespace PMSSignature
{
    /// <summary>
    /// 签章要求（招标文件带来的 sign.xml）：每个目录（Token）是否须签章，Value 为 "0" 时不检查，例如
    /// &lt;Signs&gt;&lt;Sign Token="bus" Value="1" /&gt;&lt;/Signs&gt;
    /// </summary>
    [XmlRoot("Signs")]
    public class SignConfig
    {
        [XmlElement("Sign")]
        public List<SignItem> Signs { get; set; } = new List<SignItem>();
    }

    public class SignItem
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }
    }

    public static class SignHelper
    {
        /// <summary>
        /// 读取签章要求文件
        /// </summary>
        public static SignConfig CreateEditorConfigValue(string fileName)
        {
            return XmlSerializerHelper.XmlDeserializeFromFile<SignConfig>(fileName, Encoding.UTF8);
        }
    }
}
