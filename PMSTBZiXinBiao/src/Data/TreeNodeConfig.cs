/*
 * Defines an XML layout whose Info root holds Node elements with Check, Token, Text, FileType and
 * Type attributes, and reads or writes it through XmlSerializer. TreeNodeConfigHelper loads the
 * file and gives an empty config when the file is missing. It also saves a config back, replacing
 * any existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PMSTBZiXinBiao.Data
{
    #region treenode config file

    /// <summary>
    /// 配置文件路径
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "Info")]
    public class TreeNodeConfig
    {
        public TreeNodeConfig()
        {
            TreeNodes = new List<TreeNode>();
        }

        [XmlElement("Node")]
        public List<TreeNode> TreeNodes { get; set; }
    }

    [Serializable]
    [XmlRoot("Node")]
    public class TreeNode
    {
        /// <summary>
        /// Read as an XML boolean: only true, false, 1 or 0 are accepted, and any other text makes
        /// loading throw InvalidOperationException.
        /// </summary>
        [XmlAttribute("Check")]
        public bool Check { get; set; }

        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("FileType")]
        public string FileType { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }
    }

    public static class TreeNodeConfigHelper
    {
        /// <summary>
        /// 读取 xml 文件中生成树节点
        /// </summary>
        /// <param name="fileName">     读取的文件路径</param>
        /// <returns>                          </returns>
        public static TreeNodeConfig LoadTreeNodeConfig(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return new TreeNodeConfig();
            }

            var serializer = new XmlSerializer(typeof(TreeNodeConfig));
            using (var fs = File.OpenRead(fileName))
            {
                var xmlReader = new XmlTextReader(fs);
                // Clearing the resolver keeps DTDs and external entities named in the file from
                // being fetched.
                xmlReader.XmlResolver = null;
                return (TreeNodeConfig)serializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// 　　* function to save the file     保存信息到 xml文件
        /// </summary>
        /// <param name="js">              配置文件 </param>
        /// <param name="filePath">   保存文件路径 </param>
        public static void SaveTreeNodeConfig(TreeNodeConfig js, string filePath)
        {
            var xs = new XmlSerializer(typeof(TreeNodeConfig));
            // FileMode.Create truncates an existing file at filePath or creates a new one, so the
            // saved file holds only the serialized config.
            var stream = new FileStream(filePath, FileMode.Create);
            xs.Serialize(stream, js);
            stream.Close();
        }
    }
    #endregion
}
