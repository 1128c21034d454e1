/*
 * Types that the enterprise data service's JSON reply is deserialized into: an envelope with code,
 * message, body text and a data array, and one item per attachment. The attachment item derives
 * from the view model base so its check flag and file name raise change notifications for bound
 * lists. Its other fields are plain properties filled by Newtonsoft.Json through their
 * JsonProperty names.
 */
using System.Collections.Generic;
using DevExpress.Mvvm;
using Newtonsoft.Json;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// 法人基础信息
    /// </summary>
    public class FrJbxx
    {
        /// <summary>
        ///响应内容
        /// </summary>
        [JsonProperty("responseBody")]
        public string ResponseBody { get; set; }
        /// <summary>
        ///响应码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        ///报文
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }
        /// <summary>
        ///附件列表
        /// </summary>
        [JsonProperty("data")]
        public List<FrFj> FrFjs { get; set; }
    }

    /// <summary>
    /// 法人附件
    /// </summary>
    public class FrFj : ViewModelBase
    {
        private string _fileName;
        /// <summary>
        /// Items start checked, so every attachment in a fresh reply goes into the merged PDF until
        /// it is unchecked.
        /// </summary>
        private bool _check = true;

        public bool Check
        {
            get { return _check; }
            set
            {
                _check = value;
                // The string must match the property name exactly, or bindings on Check will not
                // refresh.
                RaisePropertyChanged("Check");
            }
        }

        /// <summary>
        ///附件id
        /// </summary>
        [JsonProperty("attachmentid")]
        public string Attachmentid { get; set; }
        /// <summary>
        ///单位编码
        /// </summary>
        [JsonProperty("organno")]
        public string Organno { get; set; }
        /// <summary>
        ///附件获取编码
        /// </summary>
        [JsonProperty("attachment")]
        public string Attachment { get; set; }
        /// <summary>
        ///国际电子文件保存节点URL地址
        /// </summary>
        [JsonProperty("saveurl")]
        public string Saveurl { get; set; }
        /// <summary>
        ///文件类型
        /// </summary>
        [JsonProperty("filetype")]
        public string Filetype { get; set; }

        /// <summary>
        ///文件名称
        /// </summary>
        [JsonProperty("fileName")]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                // The build reads the extension from this value when it runs, so a renamed file
                // changes which branch it takes.
                RaisePropertyChanged("FileName");
            }
        }

        /// <summary>
        ///文件类型名称
        /// </summary>
        [JsonProperty("filetypeName")]
        public string FiletypeName { get; set; }

        /// <summary>
        /// 页签名称
        /// </summary>
        [JsonProperty("datasetName")]
        public string DatasetName { get; set; }
    }
}
