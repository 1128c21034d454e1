/*
 * Reads and writes objects as XML files with XmlSerializer. Both read paths go through the private
 * Deserialize, which wraps the text reader in an XmlReader with no XmlResolver. The whole-file
 * read chooses DTD handling from its flag, while the stream read always prohibits DTDs. Writing
 * creates or truncates the target file and emits indented XML with no namespace declarations on
 * the root.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 读写XML序列化文件
    /// </summary>
    public static class XmlSerializerHelper
    {
        /// <summary>
        /// 读取整个文件后反序列化；safeRead为true时禁止DTD
        /// </summary>
        public static T XmlDeserializeFromFile<T>(string path, Encoding encoding, bool safeRead = true)
        {
            // Loads the whole file into memory in the given encoding before parsing, so memory use
            // grows with file size.
            string xml = File.ReadAllText(path, encoding);
            using (var reader = new StringReader(xml))
            {
                return Deserialize<T>(reader, safeRead);
            }
        }

        /// <summary>
        /// 以流方式读取文件并反序列化（适合大文件）
        /// </summary>
        public static T XmlDeserializeFromFileByStream<T>(string path, Encoding encoding)
        {
            // FileShare.Read lets other readers open the file at the same time but refuses writers
            // until the stream is disposed.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fs, encoding))
            {
                return Deserialize<T>(reader, true);
            }
        }

        /// <summary>
        /// 序列化对象到文件（覆盖已有文件）
        /// </summary>
        public static void XmlSerializeToFile(object o, string path, Encoding encoding)
        {
            // The serializer type comes from the runtime type of o, so a null object throws here
            // before the file is opened.
            var serializer = new XmlSerializer(o.GetType());
            var ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace suppresses the default xsi and xsd
            // declarations.
            ns.Add("", "");
            var settings = new XmlWriterSettings { Indent = true, Encoding = encoding };
            // FileMode.Create truncates an existing file at once, so the old content is gone even
            // if Serialize later throws.
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (var writer = XmlWriter.Create(fs, settings))
            {
                serializer.Serialize(writer, o, ns);
            }
        }

        private static T Deserialize<T>(TextReader textReader, bool safeRead)
        {
            // Prohibit throws on any DOCTYPE, and Ignore skips it. The null XmlResolver means
            // external entities and schemas are never fetched.
            var settings = new XmlReaderSettings
            {
                DtdProcessing = safeRead ? DtdProcessing.Prohibit : DtdProcessing.Ignore,
                XmlResolver = null
            };
            using (var xmlReader = XmlReader.Create(textReader, settings))
            {
                // Deserialize throws InvalidOperationException when the root element does not
                // match what T expects.
                return (T)new XmlSerializer(typeof(T)).Deserialize(xmlReader);
            }
        }
    }
}
