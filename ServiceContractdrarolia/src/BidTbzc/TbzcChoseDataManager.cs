/*
 * Reads the signature-order configuration (root element "TjConfig") from one file at construction
 * and keeps that object for callers. It also writes a configuration back to the same file. In the
 * XML, TjConfig holds repeated PdfSignList elements, each holding repeated PdfSignItemList entries
 * with a Name and an integer Value. GetCreatSignChoseData hands every caller the same cached
 * instance. SaveTjInfoFile serializes whichever object it is given, which need not be the cached
 * one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.BidTbzc
{
    /// <summary>
    /// 签章顺序配置文件的读取与保存
    /// </summary>
    public class TbzcChoseDataManager
    {
        #region 私有变量

        //签章配置文件
        private readonly string _filename;
        /// <summary>
        /// 全局的唯一对象保存
        /// </summary>
        private readonly GetSignXml.TjDataFileData _signChoseData;
        #endregion

        /// <summary>
        /// 初始化当前数据
        /// </summary>
        /// <param name="filename"></param>
        public TbzcChoseDataManager(string filename)
        {
            _filename = filename;
            // _filename must be assigned first, because CreatTj reads it to locate the file.
            _signChoseData = CreatTj();
        }

        public GetSignXml.TjDataFileData CreatTj()
        {
            // Each call reads the file again and returns a new object; it does not refresh the
            // cached _signChoseData.
            return XmlSerializerHelper.XmlDeserializeFromFile<GetSignXml.TjDataFileData>(_filename, Encoding.UTF8, true);
        }



        /// <summary>
        /// 获取签章配置对象
        /// </summary>
        /// <returns></returns>
        public GetSignXml.TjDataFileData GetCreatSignChoseData()
        {
            // The same instance is returned on every call, so one caller's edits are visible to
            // all others; edits reach the file only through SaveTjInfoFile.
            return _signChoseData;
        }

        /// <summary>
        /// 更新保存当前的文件
        /// </summary>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        public bool SaveTjInfoFile(GetSignXml.TjDataFileData dataInfo)
        {
            // Any exception from serialization or file access is swallowed and reported only as
            // false, so the cause is not available to the caller.
            try
            {
                XmlSerializerHelper.XmlSerializeToFile(dataInfo, _filename, Encoding.UTF8);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 封装签名标签
    /// </summary>
    public class GetSignXml
    {
        #region 心的
        /// <summary>
        /// 获取PDF顺序是
        /// </summary>
        [Serializable]

        [XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "TjConfig")]
        public class TjDataFileData
        {
            /// <summary>
            /// PDF集合
            /// </summary>
            [XmlElement("PdfSignList")]
            public List<PdfSignItem> PdfSignList { get; set; }
        }
        #endregion

        /// <summary>
        /// 集合
        /// </summary>
        public class PdfSignItem
        {
            /// <summary>
            /// 签名集合
            /// </summary>
            [XmlElement("PdfSignItemList")]
            public List<PdfSignData> PdfSignItemList { get; set; }
        }


        /// <summary>
        /// 插入签名item 投标函插入还是授权书插入
        /// </summary>
        public class PdfSignData
        {
            /// <summary>
            /// 插入签名项的名称，授权书还是投标函
            /// </summary>
            [XmlAttribute("Name")]
            public string Name { get; set; }


            /// <summary>
            /// 排序
            /// </summary>
            [XmlAttribute("Value")]
            public int Value { get; set; }



        }
    }


}
