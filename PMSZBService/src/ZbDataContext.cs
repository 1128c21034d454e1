using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using PMZip;
using log4net;
using PMSFramework.Core;
using ServiceContract.drarolia;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.tb;

namespace PMSZBService
{
    /// <summary>
    /// Holds one opened project. TemporaryPath contains the unpacked working files that a project
    /// save packs, and BuildPath receives the copies written for a released file. The template,
    /// review, bus and input-interface settings are read lazily from TemporaryPath.
    /// </summary>
    class ZbDataContext : IZbDataContext
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public bool IsConstructionPrj { get; set; } = true;//标识工程类型标书or建筑工程标书

        /// <summary>
        /// Creates two new GUID-named folders under rootpath, one for the unpacked project and one
        /// for the build output. Because each context gets its own pair, two open projects do not
        /// share files.
        /// </summary>
        public ZbDataContext(string rootpath, string filename)
        {
            RootPath = rootpath;
            FileName = filename;
            TemporaryPath = Path.Combine(RootPath, Guid.NewGuid().ToString());
            if (!Directory.Exists(TemporaryPath))
            {
                Directory.CreateDirectory(TemporaryPath);
            }
            BuildPath = Path.Combine(RootPath, Guid.NewGuid().ToString());
            if (!Directory.Exists(BuildPath))
            {
                Directory.CreateDirectory(BuildPath);
            }
        }

        /// <summary>
        /// Uses an already unpacked folder as the working folder without copying it. Only the build
        /// folder is new, and it is placed under the application temporary folder. The template
        /// configuration is read immediately.
        /// </summary>
        public ZbDataContext(string unzippath)
        {
            TemporaryPath = unzippath;
            BuildPath = Path.Combine(ServiceContract.drarolia.Public.AppHelper.AppTemporaryDir, Guid.NewGuid().ToString());
            if (!Directory.Exists(BuildPath))
            {
                Directory.CreateDirectory(BuildPath);
            }
            InitCfg();
        }

        private string RootPath { get; set; }

        private Configuration _cfg;

        /// <summary>
        /// When the template file is missing, _cfg stays null and the Configuration getter tries
        /// again on the next read.
        /// </summary>
        private void InitCfg()
        {
            var cfgFile = Path.Combine(TemporaryPath, PmsConsts.ZbTemplateFile);
            if (!File.Exists(cfgFile))
            {
                _cfg = null;
                return;
            }
            _cfg = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(cfgFile, Encoding.UTF8);
        }

        private InputInterface _inputInterface;
        /// <summary>
        /// If the project has no config file, this falls back to the setting on
        /// AppHelper.AppBusZbdata. If that is also null, _inputInterface stays null and the next
        /// read retries.
        /// </summary>
        private void InitInputInterfaceConfig()
        {
            var inputInterfaceConfigPath = Path.Combine(TemporaryPath, PmsConsts.InputInterfaceConfPath);
            if (!File.Exists(inputInterfaceConfigPath))
            {
                if (AppHelper.AppBusZbdata != null)
                {
                    _inputInterface = new InputInterface();
                    _inputInterface = AppHelper.AppBusZbdata.InputInterfaceConfig;
                }
            }
            else
            {
                _inputInterface = InputInterfaceHelper.LoadWholeProject(inputInterfaceConfigPath);

                //判断此文件是否为标书
                switch (_bidFileTpye)
                {
                    //此时是建筑工程标书
                    case BidFileType.KzjPmszbprj:
                    case BidFileType.Pmkzj:
                        AppHelper.CheckConfigPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.KzjCheckConfigPath);
                        AppHelper.ReportPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.KzjReportPath);
                        break;
                    //此时是非建筑工程标书
                    default:
                        AppHelper.CheckConfigPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.ZbCheckConfigPath);
                        AppHelper.ReportPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.ZbReportPath);
                        break;
                }
                
            }
        }

        /// <summary>
        /// Control-price projects save only the template configuration. Other projects first save
        /// the review settings and the grade-method attachment entry, so the template written last
        /// already lists the attachment. The &amp;&amp; chain stops at the first step that returns
        /// false.
        /// </summary>
        private bool SaveCfg()
        {
            //如果是kzj则不保存评审信息
            if(_bidFileTpye.Equals(BidFileType.Pmkzj))
                return SaveCfgXml();
            return SaveReviewCfgXml() && UpdateAttach() && SaveCfgXml();
        }

        public Configuration Configuration
        {
            get
            {
                if (_cfg == null)
                {
                    InitCfg();
                }
                return _cfg;
            }
            set { }
        }

        /// <summary>
        /// 导入接口配置信息
        /// </summary>
        public InputInterface InputInterfaceConfig
        {
            get
            {
                if (_inputInterface == null)
                {
                    InitInputInterfaceConfig();
                }
                return _inputInterface;
            }

            set { _inputInterface = value; }
        }

        private BusConf _busConfConfig;

        private void InitBusConfConfig()
        {
            var cfgFile = Path.Combine(TemporaryPath, PmsConsts.BusConfPath);
            if (File.Exists(cfgFile))
            {
                _busConfConfig = XmlSerializerHelper.XmlDeserializeFromFile<BusConf>(cfgFile, Encoding.UTF8);
            }
            else
            {
                _busConfConfig = new BusConf();
            }
        }

        public BusConf BusConfConfig
        {
            get
            {
                if (_busConfConfig == null)
                {
                    InitBusConfConfig();
                }
                return _busConfConfig;
            }
            set { _busConfConfig = value; }
        }

        private ZbReviewConfiguration _reviewCfg;

        private void InitReviewCfg()
        {
            var cfgFile = Path.Combine(TemporaryPath, PmsConsts.ReviewConfigurationXml);
            if (File.Exists(cfgFile))
            {
                _reviewCfg = XmlSerializerHelper.XmlDeserializeFromFile<ZbReviewConfiguration>(cfgFile, Encoding.UTF8, false);
            }
            else
            {
                _reviewCfg = new ZbReviewConfiguration();
            }
        }

        /// <summary>
        /// Control-price projects have no review settings, so this returns null for them unless a
        /// value was loaded earlier.
        /// </summary>
        public ZbReviewConfiguration ReviewConig
        {
            get
            {
                if (_reviewCfg == null && BidFileType != BidFileType.Pmkzj)
                {
                    InitReviewCfg();
                }
                return _reviewCfg;
            }
            set { }
        }

        public string QDProjectName { get; set; }

        public string TemporaryPath { get; set; }

        public string BuildPath { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Strips only the last extension, for example "d\x.a.b" gives "x.a".
        /// </summary>
        public string ProjectName { get { return Path.GetFileNameWithoutExtension(FileName); } }

        /// <summary>
        /// Rereads the template from the working folder, which replaces any unsaved in-memory
        /// changes to it.
        /// </summary>
        public bool Load()
        {
            InitCfg();
            return true;
        }

        /// <summary>
        /// Writes the same review settings twice: to the working folder for the next project save,
        /// and to the build folder for a released file.
        /// </summary>
        private bool SaveReviewCfgXml()
        {
            var savefile = Path.Combine(TemporaryPath, PmsConsts.ReviewConfigurationXml);
            var buildfile = Path.Combine(BuildPath, PmsConsts.ReviewConfigurationXml);
            if (ReviewConig != null)
            {
                XmlSerializerHelper.XmlSerializeToFile(ReviewConig, savefile, Encoding.UTF8);
                Log.Info("SaveReviewCfgXml finish..");
            }
            if (ReviewConig != null)
            {
                XmlSerializerHelper.XmlSerializeToFile(ReviewConig, buildfile, Encoding.UTF8);
                Log.Info("SaveReviewCfgXml finish..");
            }

            return true;
        }


        private bool SaveCfgXml()
        {
            var savefile = Path.Combine(TemporaryPath, PmsConsts.ZbTemplateFile);
            if (Configuration != null)
            {
                // 转换时间汇总的格式
                foreach (var pSummaryTitle in Configuration.Summarys.SummaryTitleList)
                {
                    if (pSummaryTitle.Token.Equals(PmsConsts.SummaryTitleToken) || pSummaryTitle.Token.Equals(PmsConsts.SummaryTitlezbFjToken))
                    {
                        if (pSummaryTitle.SummaryItemList[0].SummaryItemList.Count > 0)
                        {
                            foreach (var pSummaryItem in pSummaryTitle.SummaryItemList[0].SummaryItemList)
                            {
                                //转换时间汇总的格式
                                if (pSummaryItem.Token.Equals("ZB_Prj_Letter"))
                                {
                                    pSummaryItem.Kind = "string";
                                }
                            }
                        }
                    }
                }

                XmlSerializerHelper.XmlSerializeToFile(Configuration, savefile, Encoding.UTF8);
                Log.Info("SaveCfgXml finish..");
            }
            var buildfile = Path.Combine(BuildPath, PmsConsts.ZbTemplateFile);
            // For control-price projects the build copy is read back from the file just saved.
            // Removing the node therefore changes only the build copy and leaves the working
            // configuration intact.
            if (BidFileType == BidFileType.Pmkzj&&File.Exists(savefile))
            {
                var buConfiguration= XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(savefile, Encoding.UTF8);
                if (buConfiguration != null)
                {
                    //处理标包中的资质部分，因为资质部分比较特殊，在标书编制器里面是删除，而在导出标包的时候是没有删除的，因此需要在这里进行处理
                    var bzsmNode = buConfiguration.FileDirectorys?.DirectoryList?.Find(a => a.Token.Equals(PmsConsts.FileZbToken))?.NodesList[0]?.NodeList?.Find(a => a.Token.Equals(PmsConsts.TokenModuleXmxx))?.NodesList[0]?.NodeList?.Find(a => a.Token.Equals(PmsConsts.TokenModuleBzsm));
                    buConfiguration.FileDirectorys?.DirectoryList?.Find(a => a.Token.Equals(PmsConsts.FileZbToken))?.NodesList[0]?.NodeList?.Find(a => a.Token.Equals(PmsConsts.TokenModuleXmxx))?.NodesList[0]?.NodeList?.Remove(bzsmNode);
                }
                XmlSerializerHelper.XmlSerializeToFile(buConfiguration, buildfile, Encoding.UTF8);
                Log.Info("SaveKZJXml finish..");
                return true;
            }
            // Other project kinds write the in-memory configuration to the build folder unchanged.
            if (Configuration != null)
            {
                XmlSerializerHelper.XmlSerializeToFile(Configuration, buildfile, Encoding.UTF8);
                Log.Info("SaveBuildCfgXml finish..");
            }

            return true;
        }

        /// <summary>
        /// 设置评审方法附件
        /// </summary>
        /// <returns></returns>
        private bool UpdateAttach()
        {
            // Points the grade-method attachment, matched by token ignoring case, at the review
            // settings file. The entry is added if absent and its value is overwritten otherwise.
            if (Configuration == null)
                return true;
            var gradeMethodAttachment = Configuration.Attachments.AttachmentList.FirstOrDefault(p => p.Token.Equals(PmsConsts.TokenAttachmentTemplateGrademethod, StringComparison.OrdinalIgnoreCase));
            if (gradeMethodAttachment == null)
            {
                Configuration.Attachments.AttachmentList.Add(new Attachment { Token = PmsConsts.TokenAttachmentTemplateGrademethod, Value = PmsConsts.ReviewConfigurationXml });
            }
            else
            {
                gradeMethodAttachment.Value = PmsConsts.ReviewConfigurationXml;
            }
            return true;
        }

        public bool Save()
        {
            // Writes only the settings files into the folders. Packing them into a project or
            // release file is done by ZbDataContextHelper.
            return SaveCfg();
        }

        private BidFileType _bidFileTpye;
        /// <summary>
        /// The field is stored first because InitInputInterfaceConfig, reached through
        /// InputInterfaceConfig, switches on it. Setting the kind also repoints the global
        /// check-config and report paths, so it belongs after unpacking.
        /// </summary>
        public BidFileType BidFileType  {

            get { return _bidFileTpye; }
            set {
                _bidFileTpye = value;
                if (InputInterfaceConfig != null)
                {
                    //判断此文件是否为标书
                    switch (_bidFileTpye)
                    {
                        //此时是建筑工程标书
                        case BidFileType.KzjPmszbprj:
                        case BidFileType.Pmkzj:    
                            AppHelper.CheckConfigPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.KzjCheckConfigPath);
                            AppHelper.ReportPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.KzjReportPath);
                            break;
                        //此时是非建筑工程标书
                            default:                            
                            AppHelper.CheckConfigPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.ZbCheckConfigPath);
                            AppHelper.ReportPath = Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.ZbReportPath);
                            break;
                    }
                }
            }
        }

        public EditMode EditMode { get; set; }

        public int MajVer { get; set; }


        public int MinVer { get; set; }

    }
}
