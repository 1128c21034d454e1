using ServiceContract.drarolia.tb;
using System.Collections.Generic;

namespace ServiceContract.drarolia.Consts
{
    /// <summary>
    /// 定义系统常量类
    /// </summary>
    public class PmsConsts
    {
        /// <summary>
        /// 是否指北标志
        /// </summary>
        public static string CaSnValue;

        /// <summary>
        /// 区分是指北/山东省CA 标志
        /// </summary>
        public static CaType ProjectCaType;

        /// <summary>
        /// 商务/投标人
        /// </summary>
        public static string BusToken = "bus";
        /// <summary>
        /// 技术
        /// </summary>
        public static string TecToken = "tec";
        /// <summary>
        /// 信用
        /// </summary>
        public static string CreToken = "cre";
        /// <summary>
        /// 资格
        /// </summary>
        public static string ZgToken = "zg";
        /// <summary>
        /// 其他
        /// </summary>
        public static string QtToken = "qt";
        /// <summary>
        /// 是否招标文件中含有清单
        /// </summary>
        public static string HasqdToken = "HasQD";

		/// <summary>
		/// Unlike the data keys below it, this is a static field that is not readonly, so any code
		/// can reassign it at run time. Its value is the same text as the field name.
		/// </summary>
		public static string UseZxZtk = "UseZxZtk";

        /// <summary>
        /// 是否招标文件中含有唱标
        /// </summary>
        public static string HaswdToken = "HasWD";
        /// <summary>
        /// 是否招标文件中含有开标
        /// </summary>
        public static string HasltToken = "HasLT";
        /// <summary>
        /// 际明标标书中的工程类别
        /// </summary>
        public static string JmToken = "JM_Class";
        /// <summary>
        /// 页眉页脚是否需要制作
        /// </summary>
        public static string NeedqzToken = "NeedQZ";
        /// <summary>
        /// 是否加注排水费用
        /// </summary>
        public static string OutwaterToken = "OutWater";
        /// <summary>
        /// 区域网主机名
        /// </summary>
        public static string AreahostToken = "AreaHost";
        /// <summary>
        /// 区域网端口号
        /// </summary>
        public static string AreaportToken = "AreaPort";
        /// <summary>
        /// 技术标是否封装
        /// </summary>
        public static string TecsealedToken = "tec_sealed";

        //建设工程造价咨询合同编码
        public static readonly string TbPrjAgentid = "TB_Prj_AgentID";
        /// <summary>
        /// Shares the TB_Prj_ prefix with the other bidder-project data keys in this class, such as
        /// TbPrjAgentid and TokenToolCode.
        /// </summary>
        public static readonly string TbPrjFhr = "TB_Prj_Fhr";
        //文件清单列表
        public static readonly string FilesXml = "Files.xml";
        /// <summary>
        /// 招标类别
        /// </summary>
        public static readonly string ZbType = "PMSZB";
        /// <summary>
        /// 投标类别
        /// </summary>
        public static readonly string TbType = "PMSTB";
        /// <summary>
        /// PBZB.XML 招标文件包
        /// </summary>
        public static readonly string Pbzbxml = "PBZB.xml";

        /// <summary>
        /// Bare file name with no folder, paired with Pbzbxml. The caller supplies the directory.
        /// </summary>
        public static readonly string Pbzbxsd = "PBZB.xsd";
        /// <summary>
        /// 模版配置文件名
        /// </summary>
        public static readonly string ZbTemplateFile = "Configuration.xml";
        /// <summary>
        /// 模版配置文件名
        /// </summary>
        public static readonly string TbTemplateFile = "Configuration.xml";

        /// <summary>
        /// 模版评审配置文件名
        /// </summary>
        public static readonly string ReviewConfigurationXml = "ReviewConfiguration.xml";

        /// <summary>
        /// 签章配置文件名
        /// </summary>
        public static readonly string SingXml = "sign.xml";

        /// <summary>
        /// 评标办法--配置文件
        /// </summary>
        public static readonly string CheckPointCfgXml = "CheckPointCfg.xml";

        /// <summary>
        /// 评标办法选择集合
        /// </summary>
        public static readonly List<string> PbjghzfsList = new List<string> { "总分", "分值所占比重（%）" };

        /// <summary>
        /// 技术标封装集合
        /// </summary>
        public static readonly List<string> JsbSeal = new List<string> { "明标", "暗标" };

        /// <summary>
        /// 技术标封装-明标
        /// </summary>
        public static readonly string TecTypeMing = "明标";

        /// <summary>
        /// 技术标封装-暗标
        /// </summary>
        public static readonly string TecTypeAn = "暗标";

        /// <summary>
        /// 文档节点所属于标书的类型
        /// </summary>
        public static readonly string Jsbdef = "Tec";

        /// <summary>
        /// 技术标封装
        /// </summary>
        public static readonly zb.Review.Add TecSealedAdd
            = new zb.Review.Add { Text = "技术标密封", Key = "tec_sealed", Value = "", Tokenref = "tec_sealed", Datatype = "", DisplayName = "TEvalAddNode" };

        /// <summary>
        /// 菜单Module.Update
        /// </summary>
        public static readonly string TokenModuleUpdate = "更新招标文件";

        /// <summary>
        /// Token and label hold the same text. Changing one alone makes the menu identifier and its
        /// display text differ.
        /// </summary>
        public static readonly string LabelModuleUpdate = "更新招标文件";

        /// <summary>
        /// Module token for the management screen. It carries the same text as its label.
        /// </summary>
        public static readonly string TokenModuleManager = "后台管理";

        /// <summary>
        /// Display label paired with TokenModuleManager.
        /// </summary>
        public static readonly string LabelModuleManager = "后台管理";

        /// <summary>
        /// 控制台窗口
        /// </summary>
        public static readonly string TokenWorkbenchwindow = "招标文件编制工具";

        /// <summary>
        /// 控制台窗口
        /// </summary>
        public static readonly string LabelWorkbenchwindow = "招标标书编制工具控制台";

        /// <summary>
        /// 升级文件Token
        /// </summary>
        public static readonly string TokenUpdatedwindow = "Module.Update";

        /// <summary>
        /// 升级文件lable
        /// </summary>
        public static readonly string LabelUpdatedwindow = "首界面导航窗口.更新模板";

        /// <summary>
        /// Welcome窗口
        /// </summary>
        public static readonly string TokenWelcomedwindow = "Welcome";

        /// <summary>
        /// Welcom窗口Label
        /// </summary>
        public static readonly string LabelWelcomedwindow = "首界面导航窗口";

        /// <summary>
        /// 控件构建服务
        /// </summary>
        public static readonly string TokenServiceBuilder = "Service.ConsoleBuilder";

        /// <summary>
        /// 控件构建服务
        /// </summary>
        public static readonly string LabelServiceBuilder = "提供工作窗口Builder辅助服务";

        /// <summary>
        /// ConsoleModel 上下文服务
        /// </summary>
        public static readonly string TokenServiceDatacontext = "Service.DataContext";

        /// <summary>
        /// Display text for the service whose identifier is TokenServiceDatacontext. Only the token
        /// is meant for lookups.
        /// </summary>
        public static readonly string LabelServiceDatacontext = "提供DataContext辅助服务";

        /// <summary>
        /// 无工作环境
        /// </summary>
        public static readonly string TokenMoudleDefault = "default";

        /// <summary>
        /// 无工作环境
        /// </summary>
        public static readonly string LabelMoudleDefault = "default";

        /// <summary>
        /// 工程概况
        /// </summary>
        public static readonly string TokenModuleSummary = "项目信息";

        /// <summary>
        /// 工程概况
        /// </summary>
        public static readonly string LabelModuleSummary = "项目信息";

        /// <summary>
        /// Token, label and reference for the summary module all hold "项目信息", the same text as
        /// TokenModuleXmxx. A lookup by any of them matches the same string.
        /// </summary>
        public static readonly string RefModuleSummary = "项目信息";

        /// <summary>
        /// Token, label and reference for the browse module share one text.
        /// </summary>
        public static readonly string TokenModuleBrowser = "浏览招标";

        /// <summary>
        /// Label paired with TokenModuleBrowser.
        /// </summary>
        public static readonly string LabelModuleBrowser = "浏览招标";

        /// <summary>
        /// Reference paired with TokenModuleBrowser.
        /// </summary>
        public static readonly string RefModuleBrowser = "浏览招标";

        /// <summary>
        /// 工程信息
        /// </summary>
        public static readonly string TokenModuleXmxx = "项目信息";
        /// <summary>
        /// 文件信息
        /// </summary>
        public static readonly string TokenFileInformation = "文件信息";
        /// <summary>
        /// 硬件信息
        /// </summary>
        public static readonly string TokenHardware = "硬件信息";

        /// <summary>
        /// Data key for the information filled into the bid letter.
        /// </summary>
        public static readonly string TokenTbhInformation = "投标函填入信息";

        /// <summary>
        /// Word模块
        /// </summary>
        public static readonly string TokenModuleDoc = "Word模块";

        /// <summary>
        /// Word模块
        /// </summary>
        public static readonly string LabelModuleDoc = "Word文件流程";

        /// <summary>
        /// PDF模块
        /// </summary>
        public static readonly string TokenModulePdf = "PDF模块";

        /// <summary>
        /// PDF模块
        /// </summary>
        public static readonly string LabelModulePdf = "PDF文件浏览块";

        /// <summary>
        /// 评审项
        /// </summary>
        public static readonly string TokenModuleAssessmentItem = "重点评审项";

        /// <summary>
        /// 清单模块
        /// </summary>
        public static readonly string TokenModuleTbs = "工程量清单模块";

        /// <summary>
        /// 编制说明模块
        /// </summary>
        public static readonly string TokenModuleBzsm = "编制说明";

        /// <summary>
        /// 投标函
        /// </summary>
        public static readonly string TokenModuleTbh = "投标函";

        /// <summary>
        /// 诚信库
        /// </summary>
        public static readonly string TokenModuleZiXinBiao = "诚信库";

        /// <summary>
        /// 清单模块zbs
        /// </summary>
        public static readonly string TokenModuleZbs = "工程量清单Zbs模块";

        /// <summary>
        /// 清单模块xml
        /// </summary>
        public static readonly string TokenModuleXml = "工程量清单Xml模块";

        /// <summary>
        /// 文件资源 招标文件
        /// </summary>
        public static readonly string TokenResourceDocument = "招标文件";

        /// <summary>
        /// 文件资源 补充文件
        /// </summary>
        public static readonly string TokenResourceAdddocument = "补充文件";


        /// <summary>
        /// TB_HardwareInfo
        /// </summary>
        public static readonly string TokenHardwareInfo = "TB_HardwareInfo";

        /// <summary>
        /// TokenHardwareInfo, this field and TokenHardWareInfo are three distinct strings. Case and
        /// suffix matter when keys are compared ordinally.
        /// </summary>
        public static readonly string TokenHardwareInfoJson = "HardWareInfoJson";
        /// <summary>
        /// 邮寄清单外链数据
        /// </summary>
        public static readonly string TokenAdressInfo = "TB_AdressInfo";
        /// <summary>
        /// 项目文件后缀
        /// </summary>
        public static readonly string StrExtProject = ".招标项目";

        /// <summary>
        /// Word文档的后缀
        /// </summary>
        public static readonly string ExtWord = ".doc";

        /// <summary>
        /// Word docx文档的后缀
        /// </summary>
        public static readonly string ExtWorddocx = ".docx";

        /// <summary>
        /// PDF文档的后缀
        /// </summary>
        public static readonly string ExtPdf = ".pdf";

        /// <summary>
        /// Upper-case variant of ExtPdf. A case-sensitive extension match needs both values.
        /// </summary>
        public static readonly string ExtPdf2 = ".PDF";

        /// <summary>
        /// Pma模板的后缀
        /// </summary>
        public static readonly string ExtPm = ".pm";

        /// <summary>
        /// Html的后缀
        /// </summary>
        public static readonly string ExtHtml = ".html";

        /// <summary>
        /// Pma模板的后缀
        /// </summary>
        public static readonly string ExtPm2 = ".PM";
        /// <summary>
        /// Xml的后缀
        /// </summary>
        public static readonly string ExtXml = ".xml";
        /// <summary>
        /// Xml的后缀
        /// </summary>
        public static readonly string ExtXml2 = ".XML";

        /// <summary>
        /// Word工程量清单的后缀
        /// </summary>
        public static readonly string Extsszb = ".sszb";

        /// <summary>
        /// Word工程量清单的后缀
        /// </summary>
        public static readonly string Extsstb = ".sstb";

        /// <summary>
        /// 胜算招标格式
        /// </summary>
        public static readonly string Newsstb = "New.sszb";
        /// <summary>
        /// 招标标书项目文件后缀
        /// </summary>
        public static readonly string ExtZbprj = ".招标项目";

        /// <summary>
        /// 补充标书项目文件后缀
        /// </summary>
        public static readonly string ExtAddprj = ".补充工程项目";

        /// <summary>
        /// 招标标书项目文件后缀
        /// </summary>
        public static readonly string ExtZbprjEx = ".招标项目(非正式招标文件)";

        /// <summary>
        /// 补充标书项目文件后缀
        /// </summary>
        public static readonly string ExtAddprjEx = ".补充工程项目(非正式补充文件)";

        /// <summary>
        /// 招标标书项目文件后缀
        /// </summary>
        public static readonly string ExtZbprjExtend = "(非正式招标文件)";

        /// <summary>
        /// 补充标书项目文件后缀
        /// </summary>
        public static readonly string ExtAddprjExtend = "(非正式补充文件)";

        /// <summary>
        /// 控制价项目文件后缀
        /// </summary>
        public static readonly string ExtKzjprjExtend = "(非正式控制价文件)";

        /// <summary>
        /// 非正式标书后缀
        /// </summary>
        public static readonly string ExtTbprjEx = ".投标项目(非正式投标文件)";
        /// <summary>
        /// 标书项目文件后缀
        /// </summary>
        public static readonly string ExtTbprj = ".投标项目";

        /// <summary>
        /// 含有not项目的后缀项目文件后缀
        /// </summary>
        public  static readonly string ContainsExtAddPrj = "补充工程";

        /// <summary>
        /// 含有exit项目文件后缀
        /// </summary>
        public static readonly string ContainsExtZbPrj = "招标工程";

        /// <summary>
        /// 含有not项目的后缀项目文件后缀
        /// </summary>
        public static readonly string ContainsExtAddFile = "补充文件";

        /// <summary>
        /// 含有exit项目文件后缀
        /// </summary>
        public static readonly string ContainsExtZbFile = "招标文件";

        /// <summary>
        /// 含有exit项目文件后缀
        /// </summary>
        public static readonly string ContainsExtKzjFile = "控制价";

        //显示导出文件标题
        public static readonly string ExtKzjprjEx = ".控制价";

        #region 评审常量

        /// <summary>
        /// 资格符合性评审 Xml 中Review 的Tokenref 属性值 bus
        /// </summary>
        public static readonly string ReviewTokenrefBus = "bus";

        /// <summary>
        /// 详细评审  Xml 中Review 的Tokenref 属性值 tec
        /// </summary>
        public static readonly string ReviewTokenrefTec = "tec";

        /// <summary>
        /// 信用评标 Xml 中Review 的Tokenref 属性值 cre
        /// </summary>
        public static readonly string ReviewTokenrefCre = "cre";

        #endregion 评审常量

        #region 模版版本适配代码 Module.span.Templates\Module.Span\Template\Word.ScribblerM 2.pm

        /// <summary>
        /// 正式标模版版本为 0
        /// </summary>
        public static readonly int TokenBidVersion = 0;

        /// <summary>
        /// 补充文件模版版本号为 1
        /// </summary>
        public static readonly int TokenAdditionalVersion = 1;

        #endregion 模版版本适配代码 Module.span.Templates\Module.Span\Template\Word.ScribblerM 2.pm

        /// <summary>
        /// 自定义唱标界面
        /// </summary>
        public static readonly string TokenModuleCustomSingInformation = "自定义唱标信息模块";

        /// <summary>
        /// 加密相关
        /// </summary>
        public static readonly string TokenToolCode = "TB_Prj_ToolCode";
        /// <summary>
        /// 工程详细信息对应的变量类型
        /// </summary>
        public static readonly int VariableTypePrjinfo = 0;
        /// <summary>
        /// 招标书要素对应的变量类型
        /// </summary>
        public static readonly int VariableTypeInvitationbid = 1;
        /// <summary>
        /// 评标过程(特征)对应的变量类型
        /// </summary>
        public static readonly int VariableTypeEvaluation = 2;
        /// <summary>
        /// 评标参数对应的变量类型
        /// </summary>
        public static readonly int VariableTypeEvaluationparam = 3;
        /// <summary>
        /// 招投标过滤 "工程文件(*.招标项目;*.招标项目(非正式招标文件);*.补充工程项目;*.补充工程项目(非正式补充文件);*.招标文件;*.资格预审文件;*.采购文件;*.补充文件;*.资格预审补充文件;.采购补充文件|*.招标项目;*.招标项目(非正式招标文件);*.补充工程项目;*.补充工程项目(非正式补充文件);*.招标文件;*.资格预审文件;*.采购文件;*.补充文件;*.资格预审补充文件;*.采购补充文件;*.控制价;*.控制价(非正式控制价文件);";
        /// </summary>
        public static readonly string FilterZbprjandrsefile = "工程文件(*.招标项目;*.招标项目(非正式招标文件);*.补充工程项目;*.补充工程项目(非正式补充文件)*.招标文件;*.资格预审文件;*.采购文件;*.补充文件;*.资格预审补充文件;.采购补充文件|*.招标项目;*.招标项目(非正式招标文件);*.补充工程项目;*.补充工程项目(非正式补充文件);*.招标文件;*.资格预审文件;*.采购文件;*.补充文件;*.资格预审补充文件;*.采购补充文件;*.控制价;*.控制价(非正式控制价文件);";
        /// <summary>
        /// 招标过滤 "投标文件(*.投标工程;*.投标工程(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;*.已加密资格预审申请文件;*.未加密资格预审申请文件)|*.投标工程;*.投标工程(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;*.已加密资格预审申请文件;*.未加密资格预审申请文件";
        /// </summary>
        public static readonly string FilterTbprjandrsefile =
            "投标文件(*.投标工程;*.投标工程(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;*.已加密资格预审申请文件;*.未加密资格预审申请文件)|*.投标工程;*.投标工程(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;*.已加密资格预审申请文件;*.未加密资格预审申请文件";

        /// <summary>
        /// 招标文档类型的过滤器  "招标标书(*.招标文件;*.补充文件;*.资格预审文件;*.资格预审补充文件;*.采购文件;.采购补充文件)|*.招标文件;*.补充文件;*.资格预审文件;*.资格预审补充文件;*.采购文件;*.采购补充文件";
        /// </summary>
        public static readonly string FilterZbfile = "招标标书(*.招标文件;*.补充文件;*.资格预审文件;*.资格预审补充文件;*.采购文件;.采购补充文件)|*.招标文件;*.补充文件;*.资格预审文件;*.资格预审补充文件;*.采购文件;*.采购补充文件";

        /// <summary>
        /// "Word(*.doc)|*.doc";
        /// </summary>
        public static readonly string FilterWord = "Word(*" + ExtWord + ")|*" + ExtWord;

        /// <summary>
        /// "PDF(*.pdf)|*.pdf";
        /// </summary>
        public static readonly string FilterPdf = "PDF(*" + ExtPdf + ")|*" + ExtPdf;

        /// <summary>
        /// 清单项目文档类型的过滤器 "招标清单(*.zbs)|*.zbs|' + '投标清单(*.tbs)|*.tbs"
        /// </summary>
        public static readonly string FilterZbqd = "招标清单(*.zbs)|*.zbs|' + '投标清单(*.tbs)|*.tbs";

        /// <summary>
        /// 招标文件类型的过滤器
        /// </summary>
        public static readonly string FilterZbreleasefile = "招标文件(*%s)|*%s";
        /// <summary>
        /// 补充文件类型的过滤器
        /// </summary>
        public static readonly string FilterAdditionalfile = "补充文件(*%s)|*%s";
        /// <summary>
        /// "Word/PDF(*.doc;*.pdf)|*.doc;*.pdf"
        /// </summary>
        public static readonly string FilterWordorpdf = "Word/PDF(*" + ExtWord + ";*" +
                                                        ExtPdf + ")|*" + ExtWord + ";*" + ExtPdf;


        #region 模板相关

        /// <summary>
        /// 加载PDF文件的标志 DEFAULT1.PDF
        /// </summary>
        public static readonly string FileDefaultpdf1 = "DEFAULT1.PDF";

        /// <summary>
        /// 加载PDF文件的标志 DEFAULT2.PDF
        /// </summary>
        public static readonly string FileDefaultpdf2 = "DEFAULT2.PDF";

        /// <summary>
        /// 模板文件文件夹
        /// </summary>
        public static readonly string PathTemplate = @"templates\";

        /// <summary>
        /// 模板定义中工作窗口的Word文档引用
        /// </summary>
        public static readonly string RefModuleWordBid = "Word";

        /// <summary>
        /// 模板定义中工作窗口的Word文档引用
        /// </summary>
        public static readonly string RefModuleWordAdditional = "WordAdditional";

        /// <summary>
        /// 对于补编的，需要操作原始的Word文档
        /// </summary>
        public static readonly string RefModuleWordOpen = "Additional";

        /// <summary>
        /// 模板定义中工作窗口的Pdf文档引用
        /// </summary>
        public static readonly string RefModulePdfBid = "Pdf";
        /// <summary>
        /// 模板定义中工作窗口的补充文件Pdf文档引用
        /// </summary>
        public static readonly string RefModulePdfAdditional = "PdfAdditional";

        #endregion 模板相关

        /// <summary>
        /// 升级控件
        /// </summary>
        public static readonly string FileVersion = "version.ini";

        /// <summary>
        /// Key name read together with the FileVersion file.
        /// </summary>
        public static readonly string VersionSoftversion = "softversion";

        /// <summary>
        /// 升级文件存放文件夹 ./evaluation/*.dll
        /// </summary>
        public static readonly string EvalDir = @"Evaluation\";

        /// <summary>
        /// Bare file name like the other repository XML names below. The caller prefixes the
        /// directory, for example EvalDir.
        /// </summary>
        public static readonly string ReviewFlowRepositoryXml = @"ReviewFlowRepository.xml";

        /// <summary>
        /// 评标方法库
        /// </summary>
        public static readonly string ReviewMethodRepositoryXml = @"ReviewMethodRepository.xml";

        /// <summary>
        /// 评标节点库
        /// </summary>
        public static readonly string ReviewRepositoryXml = @"ReviewRepository.xml";


        //accepted 行为关系中 推荐中标候选人 添加按钮使用
        /// <summary>
        /// 推荐中标候选人 Token
        /// </summary>
        public static readonly string TokenReviewTjDef = "推荐中标候选人";

        /// <summary>
        /// 评标参数
        /// </summary>
        public static readonly string TokenReviewTjParam = "评标参数";

        /// <summary>
        /// Short token, distinct from the display text in TokenReviewTjDef.
        /// </summary>
        public static readonly string TokenReviewTj = "TJ";


        #region 节点类型MTD

        /// <summary>
        /// 评标办法节点标志
        /// </summary>
        public static readonly string NodeTokenPbMtd = "评标办法";

        /// <summary>
        /// 招标文件工程量清单Zb
        /// </summary>
        public static readonly string NodeTokenZb = "zb";

        /// <summary>
        /// 招标文件工程量清单Tb
        /// </summary>
        public static readonly string NodeTokenTb = "tb";

        //结束标志 	附件中清单	招标文件工程量清单
        public static readonly string NodeTokenZbFj = "zbFj";

        #endregion 节点类型MTD


		#region 投标人信息、评委信息config配置项


		/// <summary>
		/// Starts with a backslash, so it is appended directly to a directory path. Path.Combine
		/// would treat it as rooted and drop the directory.
		/// </summary>
		public static readonly string ConfigIniFile = "\\Config.ini";


		#endregion


        #region 评标办法组引用标签属性值

        /// <summary>
        /// Attribute value that identifies the grading-method group in the template.
        /// </summary>
        public static readonly string TokenAttachmentTemplateGrademethod = "评标办法配置";

        #endregion 评标办法组引用标签属性值

        /// <summary>
        /// 配置文件的文件名称
        /// </summary>
        public static readonly string BusConfPath = "BusConf.xml";

        #region 从ZbFileNode方法 提升变量 Consts.zjup, Consts.zjdown, Consts.djup, Consts.djdown Consts.gcyqxfee, Consts.aqscf

        /// <summary>
        /// 当前编制的最高报价
        /// </summary>
        public static double ZjUp = 0d;

        /// <summary>
        /// 当前编制的最低报价
        /// </summary>
        public static double ZjDown = 0d;

        /// <summary>
        /// 单价的上限
        /// </summary>
        public static double DjUp = 0d;

        /// <summary>
        /// 单价的下限
        /// </summary>
        public static double DjDown = 0d;

        /// <summary>
        /// 工程预期效果
        /// </summary>
        public static double GcyqxFee = 0d;

        /// <summary>
        /// 安全生产费
        /// </summary>
        public static double Aqscf = 0d;

        #endregion 从ZbFileNode方法 提升变量 Consts.zjup, Consts.zjdown, Consts.djup, Consts.djdown Consts.gcyqxfee, Consts.aqscf

        /// <summary>
        /// 投标函 全流程中是否需要变更此部分代码
        /// </summary>
        public static short CaType = 0;

        /// <summary>
        /// 工程量清单名称
        /// </summary>
        public static readonly string ZBboqQd = "招标工程量清单";

        /// <summary>
        /// PM-format counterpart of ZBboqQd.
        /// </summary>
        public static readonly string ZBboqQDpm = "招标工程量清单PM";

        /// <summary>
        /// 招标附件DisplayName
        /// </summary>
        public static readonly string AttachmentZbDisplayName = "TzbAttachment";

        /// <summary>
        /// 招标签名文件名DisplayName
        /// </summary>
        public static readonly string zbSingTenderDisplayName = "TzbSingTender";

        /// <summary>
        /// 招标summary项
        /// </summary>
        public static readonly string zbSummaryItemDisplayName = "TzbSummaryItem";


        /// <summary>
        /// Relative folder name for unpacked bill-of-quantities content. It has no separator, so it
        /// is combined under a base directory.
        /// </summary>
        public static readonly string ZbsUnZipPath = "BillofQuantities";
        /// <summary>
        /// Relative folder name for temporary unpacking.
        /// </summary>
        public static readonly string TempUnZipPath = "TempUnZip";

        public static readonly string UnZipZbsPassWord = "pm2012";


        /// <summary>
        /// 招标公告
        /// </summary>
        public static readonly string ZbNotice = "招标公告";

        /// <summary>
        /// 招标文件
        /// </summary>
        public static readonly string ZbFile = "招标文件";

        /// <summary>
        /// 工程量清单
        /// </summary>
        public static readonly string ZbBoq = "工程量清单";

        /// <summary>
        /// Zb.pdf
        /// </summary>
        public static readonly string Zbpdf = "zb.pdf";

        /// <summary>
        /// 取消盖章
        /// </summary>
        public static readonly string SignCancel = "取消签章";

        /// <summary>
        /// 确定盖章
        /// </summary>
        public static readonly string SignDefine = "确定签章";

        /// <summary>
        /// 默认签章名
        /// </summary>
        public static readonly string DefautSignDefine = "签章";

        /// <summary>
        /// 招标PDF
        /// </summary>
        public static readonly Attachment SignatureZbPdf = new Attachment
        {
            Token = "招标文件PDF",
            Value = "zb.pdf",
            DisplayName = "TzbAttachment"
        };

        /// <summary>
        /// 推荐中标候选人
        /// </summary>
        public static readonly string TjzbhxrMethodGroupKey = "60000";
        /// <summary>
        /// 任务分配中
        /// </summary>
        public static readonly string RwffzMethodGroupKey = "10000";

        #region 评审初始化环节使用项

        /// <summary>
        /// 摘要zb
        /// </summary>
        public static readonly string SummaryTitleToken = "zb";

        /// <summary>
        /// 摘要zb附件
        /// </summary>
        public static readonly string SummaryTitlezbFjToken = "zbFj";

        /// <summary>
        /// 摘要tb
        /// </summary>
        public static readonly string SummaryTitleTbToken = "tb";

        #endregion 评审初始化环节使用项

        /// <summary>
        /// 检测消息
        /// </summary>
        public static readonly string CheckMessageGcxx = "必填项，当前值为空";



        /// <summary>
        ///检测消息,未导入项目清单名称
        /// </summary>
        public static readonly string CheckMessageImport = "，未导入工程中";
        /// <summary>
        /// 附件中评标办法检测消息
        /// </summary>
        public static readonly string CheckMessageAttachmentTemplateGrademethod = "不存在评标办法配置文件";

        /// <summary>
        /// 节点流程标志为空
        /// </summary>
        public static readonly string CheckMessageTokenref = "节点流程标志为空";

        /// <summary>
        /// 清单工程名称与项目信息工程名称不一致
        /// </summary>
        public static readonly string CheckProject = "清单工程名称与项目信息工程名称不一致";

        /// <summary>
        /// Message text shown when an ID number fails format validation.
        /// </summary>
        public static readonly string CheckIdCard = "身份证号格式校验不通过";

        /// <summary>
        /// ZB_Prj_ProjectName 招标项目名称
        /// </summary>
        public static readonly string TokenZbProjectName = "ZB_Prj_ProjectName";

        /// <summary>
        /// ZB_Prj_ProjectCode 工程编码
        /// </summary>
        public static readonly string TokenZbProjectBm = "ZB_Prj_ProjectCode";

        /// <summary>
        /// ZB_Prj_SectionName 标段名称
        /// </summary>
        public static readonly string TokenZbSectionName = "ZB_Prj_SectionName";

        /// <summary>
        /// ZB_Prj_SectionCode 标段编码
        /// </summary>
        public static readonly string TokenZbSectionCode = "ZB_Prj_SectionCode";

        /// <summary>
        /// ZB_Prj_Zbr 招标人名称
        /// </summary>
        public static readonly string TokenZbPrjZbr = "ZB_Prj_Zbr";

        /// <summary>
        /// ZB_Prj_BzDate 编制日期
        /// </summary>
        public static readonly string TokenZbPrjBzDate = "ZB_Prj_BzDate";

        /// <summary>
        /// Data key under the TB_Prj_ prefix for the signer setting.
        /// </summary>
        public static readonly string TokenTbPrjSingerPolicy = "TB_Prj_SingerPolicy";

        /// <summary>
        /// Bidder total price key. The bill-of-quantities counterpart without the TB_ prefix is
        /// TokenTbsTbzj.
        /// </summary>
        public static readonly string TokenTbzj = "TB_Prj_BidderPrice";

        /// <summary>
        /// Data key under the TB_Prj_ prefix.
        /// </summary>
        public static readonly string TokenTbxfl = "TB_Prj_Xfl";
        /// <summary>
        /// Differs from TokenHardwareInfo in both case and prefix. These are separate keys.
        /// </summary>
        public static readonly string TokenHardWareInfo = "HardWareInfo";

        /// <summary>
        /// Data key for the bidder under the TB_Prj_ prefix.
        /// </summary>
        public static readonly string TokenTbr = "TB_Prj_Tbr";
        /// <summary>
        /// Prj_ProjectName 工程量清单项目名称
        /// </summary>
        public static readonly string TokenTbsProjectName = "Prj_ProjectName";

        /// <summary>
        /// Prj_BidderPrice 投标人总价金额
        /// </summary>
        public static readonly string TokenTbsTbzj = "Prj_BidderPrice";

        /// <summary>
        /// 投标文件 投标函资料目录
        /// </summary>
        public static readonly string DirectoryTbh = "BidLletter";

        /// <summary>
        /// 签章文件 投标函委托书签章目录
        /// </summary>
        public static readonly string SignatureModel = "Signature";

        /// <summary>
        /// 投标文件 投标函委托书模板目录
        /// </summary>
        public static readonly string PdfPrintModel = "PdfPrint";
        /// <summary>
        /// 全省统一清单名词标准
        /// </summary>
        public static readonly string TokenQdName = "01";

        /// <summary>
        /// 盖章标识
        /// </summary>
        public static readonly string TokenSign = "02";

        /// <summary>
        /// 招标流程数据之节点定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string ZbNodeDisplayName = "TzbNode";

        /// <summary>
        /// 招标流程数据之特征定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TtbEvaluationPointNodeDisplayName = "TtbEvaluationPointNode";

        /// <summary>
        /// 招标流程数据之特征定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TtbEvaluationPointDisplayName = "TtbEvaluationPoint";

        /// <summary>
        /// 投标流程数据之摘要标题定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbSummaryTitleDisplayName = "TtbSummaryTitle";

        /// <summary>
        /// 投标流程数据之摘要标题定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbSummaryItemDisplayName = "TtbSummaryItem";

        /// <summary>
        /// 投标流程资源Zr投标附件，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbAttachmentDisplayName = "TtbAttachment";

        /// <summary>
        /// 投标流程资源Zr投标目录，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbDirectoryDisplayName = "TtbDirectory";

        /// <summary>
        /// 投标流程数据之节点定义，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbNodeDisplayName = "TtbNode";

        /// <summary>
        /// 投标流程数据之附加定义（唱标）评审使用，生成评审时间所需要的数据项
        /// </summary>
        public static readonly string TbAddsDisplayName = "TtbAdd";

        /// <summary>
        /// 投标流程数据之签名标记定义，生成评审时间所需要的数据项
        /// 用于招标方检验投标方的签名
        /// </summary>
        public static readonly string TbSingTenderDisplayName = "TtbSingTender";

        /// <summary>
        ///  DisplayName="TzbAttachment" Token="招标文件PDF"  Value="zb.pdf"
        /// </summary>
        public static readonly string AttachmentTokenZbFilePdf = "招标文件PDF";


        /// <summary>
        ///  DisplayName="TzbAttachment" Token="招标工程量清单XML"  Value="bill.xml"
        /// </summary>
        public static readonly string AttachmentTokenQdXml = "招标工程量清单XML";


        /// <summary>
        ///  DisplayName="TzbAttachment" Token="已标价工程量清单PM"  Value="xxx.bqpm"
        /// </summary>
        public static readonly string AttachmentTokenQdpmYbj = "已标价工程量清单PM";

        /// <summary>
        /// 目录 商务标
        /// </summary>
        public static readonly string DirectoryTextbus = "商务标";

        /// <summary>
        /// 目录 技术标
        /// </summary>
        public static readonly string DirectoryTexttec = "技术标";

        /// <summary>
        /// 目录 资信标
        /// </summary>
        public static readonly string DirectoryTextcre = "资信标";

        /// <summary>
        /// 目录 资格审查
        /// </summary>
        public static readonly string DirectoryTextzg = "资格审查";

        /// <summary>
        /// 目录 其他
        /// </summary>
        public static readonly string DirectoryTextQt = "其他";

        /// <summary>
        /// 投标文件，导入招标文件pdf
        /// </summary>
        public static readonly string ImportPdfFile = "请导入PDF文件";

        /// <summary>
        /// 招标文件，导入已标价工程量清单，清单导入的是已标价XML或一pm文件
        /// </summary>
        public static readonly string ImportQd = "已标价工程量清单";


        /// <summary>
        /// 文件名称非法字符
        /// </summary>
        public static readonly string InValidFileChar = @"\/:*?" + "\"" + "<>|";


        /// <summary>
        /// 招标文件 标记
        /// </summary>
        public static readonly string FileZbToken = "zb";

        /// <summary>
        /// 投标文件 标记
        /// </summary>
        public static readonly string FileTbToken = "tb";

        /// <summary>
        /// 控制价 标记
        /// </summary>
        public static readonly string FileKzjToken = "kzj";

        /// <summary>
        /// Bare project list file name. The caller supplies its folder.
        /// </summary>
        public static readonly string SszbProjectXml = "Projects.xml";

        /// <summary>
        /// 配置信息文件
        /// </summary>
        public static readonly long Csig = 201907181;
        /// <summary>
        /// 历史文件key
        /// </summary>
        public static readonly long Lsig = 190718120;

        /// <summary>
        /// 外购文件key
        /// </summary>
        public static readonly long Esig = 718120190;

        /// <summary>
        /// 历史文件标识
        /// </summary>
        public static readonly string TokenSszb = "胜算招标";

        /// <summary>
        /// 外购文件标识
        /// </summary>
        public static readonly string TokenSstb = "胜算投标";


        /// <summary>
        /// Bare report settings file name. The caller supplies its folder.
        /// </summary>
        public static readonly string ReportConfig = "ReportConfig.xml";

        /// <summary>
        /// 招标工程控制价
        /// </summary>
        public static readonly string ZbFjPrjZbkzj
            = "Prj_Zbkzj";

        /// <summary>
        /// 多单项工程名称清单
        /// </summary>
        public static readonly string ZbFjPrjysshj = "prj_ysshj";

        /// <summary>
        /// 工程总价、标段总价
        /// </summary>
        public static readonly string ZbFjPrjbxfbf = "prj_bxfbf";

        /// <summary>
        /// 行政费
        /// </summary>
        public static readonly string ZbFjztxflstdf = "zt_xfl_stdf";

        /// <summary>
        /// 工程分类收获（标段、单项、单位、分部、单元格清单）
        /// </summary>
        public static readonly string ZbFjztgcflsxstdf = "zt_gcflsx_stdf";

        /// <summary>
        /// 工程分类细项（标段、单项、单位、分部、单元格清单）
        /// </summary>
        public static readonly string ZbFjztgcflxxstdf = "zt_gcflxx_stdf";

        /// <summary>
        /// Relative path with no leading separator, so it resolves under whatever base directory it
        /// is combined with. It sits in the same folder as DirectoryTbh.
        /// </summary>
        public static readonly string BidLletterConfig = @"BidLletter\BidLletterConfig.xml";

        /// <summary>
        /// Lives in the same BidLletter folder as BidLletterConfig.
        /// </summary>
        public static readonly string BidLletterFile = @"BidLletter\投标函.pdf";

        /// <summary>
        /// 未填写描述信息
        /// </summary>
        public static readonly string NoInputText = "未填写";

        /// <summary>
        /// Bare configuration file name for the input interface.
        /// </summary>
        public static readonly string InputInterfaceConfPath = "InputInterface.xml";
        /// <summary>
        /// 历史清单
        /// </summary>
        public static readonly string ZbFjlsgcsxstdf = "zt_lsgcsx_Stdf";

        /// <summary>
        /// 历史清单
        /// </summary>
        public static readonly string ZbFjlsgcxxstdf = "zt_lsgcxx_Stdf";

        /// <summary>
        /// 招标文件总价
        /// </summary>
        public static readonly string ZbFjZgtbxj = "zt_ZbZgXj";

        /// <summary>
        /// Mutable static that starts empty. Its value depends on whatever code last assigned it.
        /// </summary>
        public static string TbBjXs = string.Empty;
        /// <summary>
        /// 工程预期效果
        /// </summary>
        public static string ZbFjGcyqx = "zt_gcfl_Gcyqx";

        /// <summary>
        /// 安全生产费
        /// </summary>
        public static string ZbFjAqscf = "zt_gcfl_Aqscf";

        /// <summary>
        /// Shared, mutable dictionary seeded with the CaSn key (matching CaSnToken) and an empty
        /// value. Reading by CaSnToken therefore never throws KeyNotFoundException. Dictionary is
        /// not synchronized for concurrent writers.
        /// </summary>
        public static Dictionary<string, string> ValidationInfo = new Dictionary<string, string> { { "CaSn", "" } };

        /// <summary>
        /// 加密锁标记符
        /// </summary>
        public static readonly string CaSnToken = "CaSn";

        /// <summary>
        /// 投标人项目管理班子
        /// </summary>
        public static readonly string InputSocialText = "项目管理班子";

        // 页面字段2字段排序
        public static string BusMergeOrderToken = "BusMergeOrder";

        /// <summary>
        /// 载入业务菜单内容
        /// </summary>
        public static string BuildFileSection = "BuildFile";
        /// <summary>
        /// Mutable static, not readonly, like BusMergeOrderToken and BuildFileSection.
        /// </summary>
        public static string BusMergeOrderNodeOrder = "NodeOrder";
    }
}
