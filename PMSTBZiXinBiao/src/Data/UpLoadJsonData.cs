using System.Collections.Generic;
using Newtonsoft.Json;

namespace PMSTBZiXinBiao.Data
{
    public class UpLoadJsonData//上传Json数据类
    {
        
    }

    /// <summary>
    /// The shape used when "data" is a flat array of files.
    /// </summary>
    public class JsonTypeOne//Json文件类型1格式
    {
        [JsonProperty("responseBody")]
        public string ResponseBody { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }
        [JsonProperty("data")]
        public List<FjFileNode> FjFileNodes { get; set; }
    }

    /// <summary>
    /// The shape used when "data" is an array of groups, each holding its own "files" array. The
    /// other fields match JsonTypeOne.
    /// </summary>
    public class JsonTypeTwo//Json文件类型2格式
    {
        [JsonProperty("responseBody")]
        public string ResponseBody { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }
        [JsonProperty("data")]
        public List<FjInfoNode> FjInfoNodes { get; set; }
    }

    public class FjInfoNode
    {
        [JsonProperty("files")]
        public List<FjFileNode> FjFileNodes { get; set; }
    }
    /// <summary>
    /// JsonProperty fixes the key names used when serializing, and Newtonsoft matches them
    /// case-insensitively when reading. Filetype stays a string so leading zeros in codes such as
    /// 0606 survive.
    /// </summary>
    public class FjFileNode            //附件属性类
    {
        /// <summary>
        /// 附件主键编号
        /// </summary>
        [JsonProperty("attachmentid")]
        public string Attachmentid { get; set; }

        /// <summary>
        /// 账套编号
        /// </summary>
        [JsonProperty("organno")]
        public string Organno { get; set; }

        /// <summary>
        /// 附件原名
        /// </summary>
        [JsonProperty("attachment")]
        public string Attachment { get; set; }

        /// <summary>
        /// 保存路径名称
        /// </summary>
        [JsonProperty("saveurl")]
        public string Saveurl { get; set; }

        /// <summary>
        /// 附件类型编码 '0606'办社会保险手续附件 '0607'软件公司职称证明或企业职工证明 '0608'业主身份证 '0609'小型施工企业资料附件 '0113'资质附件 '0411'企业附件 '0313'人员附件 '0110'主要人员附件 '0103'基本材料附件 '0108'企业注册人员附件 '0104'合同范本 '0106'合同备案附件 'A025'建设工程质量安全协议 'A026'建设工程质量安全生产报批材料 'A027'施工企业主要管理人员考核证据材料列表 'A028'施工作业人员上岗地质证证据材料列表 'A020'幕墙设计安装认定表 '0132'工程负责人 '0136'建筑安全监督管理机构 '0505'施工组织设计 '0700'施工总包工索拉 '0508'建筑工程施工图设计文件审查备案 '0509'静载载荷实验 '0510'施工记录24项 '0701'设计文件 '0511'钢筋、钢材等材料的品牌证明材料 '0512'水泥品牌 进场试验 '0513'沙 石 进场试验 '0702'建设单位质量行为登记表 '0507'菜单表 '0515'一般资料 '0516'监理 '0517'回弹检测 '0518'墙体 '0519'墙板 '0520'水泥块墙 '0521'玻璃钢 '0522'轧钢结构 '0523'钢筋混凝土结构 '0524'钢网架结构 '0525'索膜结构 '0530'砌体 '0531'砖砌 '0532'混凝土空心砖砌 '0533'混凝土小型空心砌 '0534'钢筋混凝土砌体 '0535'石砌体 '0536 '煤（火）渣 '0537'粉煤灰 '0538'骨料 '0539'建筑构件安装 '0540'楼板安装 '0541'实心板、空心板、槽型板 '0542'肋型板 '0543'檩条、墙梁、挂瓦条、平瓦屋面板 '0544'双T型板 '0545'单层升板 '0546'V型折板 '0547'H型折板 '0548'U型折板 '0549'桁架（架） '0550'薄腹梁、吊车梁 '0551'预应力钢筋混凝土梁、吊车梁、框架梁、甲道梁、过梁等 '0552'墙梁 '0553'楼梯 '0554'隔板 '0555'檐口板 '0556'雨篷 '0557'晒台 '0558'水塔平台 '0559'小型结构 '0560'附壁柱 '0561'墙墩 '0562'路面砖 '0563'加固材料 '0564'加固用钢筋、组装件 '0565'材料 '0566'植筋工程 '0567'植筋深度孔径规格位置 '0568'混凝土结构外观质 '0569'钢结构件的零、部件、连接件 '商品混凝土专用材料 '机械租赁、劳务合作合同 '其它 '安全生产保证金专用材料 
        /// </summary>
        [JsonProperty("filetype")]
        public string Filetype { get; set; }
        
        /// <summary>
        /// 附件名称，实际可能存在文件名与附件名不一致的情况，需要文件名称，需要使用saveurl下的文档名，文件名在这里标示，以方便所有数据转换一次完成.
        /// </summary>
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// 附件类型名称中文，不包括编号
        /// </summary>
        [JsonProperty("filetypeName")]
        public string FiletypeName { get; set; }

        /// <summary>
        /// 所属事项名称，在分布式代办页面做域使用
        /// </summary>
        [JsonProperty("datasetName")]
        public string DatasetName { get; set; }
    }

}
