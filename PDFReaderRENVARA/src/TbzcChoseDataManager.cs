/*
 * Loads and saves the sign-state XML that PdfViewerModule.SaveSignInfoToXml maintains beside each
 * PDF. The constructor deserializes the whole file into one TjDataFileData held in memory;
 * GetCreateSignChoseData returns that same object, so callers edit it in place and hand it to
 * SaveTjInfoFile, which rewrites the file.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PDFReader.RENVARA
{
    /// <summary>
    /// 投标资格条件选择数据管理器
    /// </summary>
    public class TbzcChoseDataManager
    {
        readonly string _filename;

        TjDataFileData _signChoseData;

        public TbzcChoseDataManager(string filename)
        {
            _filename = filename;
            CreateTj();
        }

        /// <summary>
        /// Reads the file as UTF-8 text and deserializes from that; a missing file or a root other
        /// than TjConfig throws out of the constructor. Calling it again loads a fresh object, so
        /// references obtained earlier are no longer the one returned.
        /// </summary>
        public void CreateTj()
        {
            var xmlfile = File.ReadAllText(_filename, Encoding.UTF8);
            var serializer = new XmlSerializer(typeof(TjDataFileData));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlfile)))
            {
                using (var sr = new StreamReader(stream, Encoding.UTF8))
                {
                    _signChoseData = (TjDataFileData) serializer.Deserialize(sr);
                }
            }  
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <returns></returns>
        public TjDataFileData GetCreateSignChoseData()
        {
            return _signChoseData;
        }

        /// <summary>
        /// 创建条件
        /// </summary>
        /// <param name="tjDataFileData"></param>
        public bool SaveTjInfoFile(TjDataFileData tjDataFileData)
        {
            // FileMode.Create truncates the file before writing; any failure returns false instead
            // of throwing. Output is UTF-8, indented with four spaces and CRLF line breaks.
            try
            {
                using (var fs = new FileStream(_filename, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(tjDataFileData.GetType());

                    XmlWriterSettings setting = new XmlWriterSettings()
                    {
                        Indent = true,
                        NewLineChars = "\r\n",
                        Encoding = Encoding.UTF8,
                        IndentChars = "    "
                    };

                    using (var writer = XmlWriter.Create(fs, setting))
                    {
                        xmlSerializer.Serialize(writer, tjDataFileData);
                        writer.Close();
                    }

                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 投标资格条件制作 数据文件
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "TjConfig")]
    public class TjDataFileData
    {
        /// <summary>
        /// 所有条件
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PdfSignList")]
        public System.Collections.Generic.List<PdfSignItem> PdfSignList
        {
            // Mapped without a wrapper element: each PdfSignList child of the TjConfig root
            // becomes one list entry.
            get;
            set;

        }
    }

    public class PdfSignItem
    {
        /// <summary>
        /// 条件项
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PdfSignItemList")]
        public System.Collections.Generic.List<PdfSignData> PdfSignItemList
        {
            // Likewise each PdfSignItemList child element becomes one PdfSignData.
            get;
            set;
        }
    }
   
    /// <summary>
    /// Name holds a PDF's file name without its folder; Value is set to 1 after signing and 0 after
    /// a signature is deleted.
    /// </summary>
    public class PdfSignData
    {
        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 选中
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Value")]
        public int Value
        {
            get;
            set;
        }

    }
   
    
    
}
