/*
 * Builds and persists the working configuration for a tender project. The project sits in two
 * fresh GUID-named folders under a root path: a temporary folder and a build folder. The short
 * constructor only creates those folders and reads the configuration lazily from the temporary
 * folder. The other constructor takes a tendering data context and derives the configuration from
 * it. It reads the HTML-letter flag, appends extra options from an INI file and copies the needed
 * files. It then rebuilds the version, the attachments and the directory tree, relabels items and
 * writes the result to disk. CopyConfiguration derives a separate build configuration through an
 * XML round trip, and Save writes both configurations back to their folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using log4net;
using PMSFramework.Utils;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using WPF.PMSUI.views;
using Attachment = ServiceContract.drarolia.Attachment;
using System.Reflection;
using Add = ServiceContract.drarolia.Add;

namespace PMSTBService
{
    class TbDataContext : ITbDataContext
    {
        /// <summary>
        /// Working configuration; the constructor that takes a data context fills it, and otherwise
        /// the Configuration getter loads it from the temporary folder on first access.
        /// </summary>
        private Configuration _cfg;
        /// <summary>
        /// Loaded lazily by InputInterfaceConfig; stays null when the interface configuration file
        /// does not exist in the temporary folder.
        /// </summary>
        private InputInterface _inputInterface;
        /// <summary>
        /// Value of the last summary item with token ZB_Prj_Letter; null when no such item exists,
        /// which CreateDirectorys treats differently from any present value.
        /// </summary>
        private string _needHtmlTbh;
        /// <summary>
        /// Build-time copy of the configuration, made by CopyConfiguration or assigned through
        /// BulidConfiguration; it is written to the build folder.
        /// </summary>
        private Configuration _bulidConfiguration;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Backing field for BidFileType; setting it through the property also refreshes the global
        /// check and report paths.
        /// </summary>
        private BidFileType _bidFileType;
        /// <summary>
        /// 根目录
        /// </summary>
        private string RootPath { get; set; }
        /// <summary>
        /// 初始化配置
        /// </summary>
        private void InitCfg()
        {
            string cfgPath = Path.Combine(TemporaryPath, PmsConsts.TbTemplateFile);
            XmlSerializerHelper.XmlSerializeToFile(_cfg, cfgPath, System.Text.Encoding.UTF8);
        }
        private void InitReadCfg()
        {
            string cfgPath = Path.Combine(TemporaryPath, PmsConsts.TbTemplateFile);
            if (_cfg == null)
                _cfg = new Configuration();
            _cfg = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(cfgPath, System.Text.Encoding.UTF8, true);
        }
        /// <summary>
        /// Does not load a configuration; the template file must be placed in TemporaryPath before
        /// Configuration is first read, because the getter deserializes it from there.
        /// </summary>
        public TbDataContext(string rootpath, string filename)
        {
            RootPath = rootpath;
            SaveProjectName = FileName = filename;
            // Each instance gets new GUID subfolders, so two contexts on the same root never share
            // temporary or build files.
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
        /// The calls below must keep their order. GetNeedTbh sets the HTML-letter flag, AddAdds
        /// appends the option read by the bus branch, and CopyFile copies the letter folder whose
        /// existence is checked. CreateDirectorys then reads all three of these. InitCfg runs last
        /// so the saved file holds every change.
        /// </summary>
        public TbDataContext(IZbDataContext zbDataContext, string rootpath, string filename)
        {
            RootPath = rootpath;
            SaveProjectName=FileName = filename;
            TemporaryPath = Path.Combine(RootPath, Guid.NewGuid().ToString());
            BuildPath = Path.Combine(RootPath, Guid.NewGuid().ToString());
            if (!Directory.Exists(BuildPath))
            {
                Directory.CreateDirectory(BuildPath);
            }
            if (!Directory.Exists(TemporaryPath))
            {
                Directory.CreateDirectory(TemporaryPath);
            }
            // The rest of the constructor changes this configuration in place and adds to it
            // before it is saved.
            _cfg = zbDataContext.Configuration;
            GetNeedTbh(zbDataContext);
            AddAdds(zbDataContext);
            CopyFile(zbDataContext);
            // Joins the source's two version parts with a dot, for example Version 2 and
            // AddVersion 3 give "2.3".
            _cfg.Version = zbDataContext.Configuration.Version+"."+zbDataContext.Configuration.AddVersion;
            // Replaces the attachment list with only the three kinds kept by CreateAttachment,
            // copying their files as it goes.
            _cfg.Attachments.AttachmentList = CreateAttachment(zbDataContext);
            _cfg.FileDirectorys = CreateDirectorys(zbDataContext);
            ModifyDisplayName(zbDataContext);
            InitCfg();
        }

        /// <summary>
        /// 判断HtmlTbh
        /// </summary>
        /// <param name="zbDataContext"></param>
        private void GetNeedTbh(IZbDataContext zbDataContext)
        {
            // Besides recording the flag, this pass also sets the display name of every summary
            // title.
            if (zbDataContext.Configuration.Summarys.SummaryTitleList.Count > 0)
            {
                foreach (SummaryTitle item in zbDataContext.Configuration.Summarys.SummaryTitleList)
                {
                    item.DisplayName = PmsConsts.TbSummaryTitleDisplayName;
                    foreach (SummaryItems items in item.SummaryItemList)
                    {
                        foreach (SummaryItem summaryItem in items.SummaryItemList)
                        {
                            // When several items match, the later one overwrites the value, so the
                            // last match wins.
                            if (summaryItem.Token.Equals("ZB_Prj_Letter"))
                            {
                                _needHtmlTbh = summaryItem.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 修改显示名
        /// </summary>
        /// <param name="zbDataContext"></param>
        private void ModifyDisplayName(IZbDataContext zbDataContext)
        {
            // Sets a fixed tender display name on every summary title and item, signature entry,
            // add entry and attachment of the source configuration. The Count checks only skip
            // empty lists, which the loops would skip anyway.
            if (zbDataContext.Configuration.Summarys.SummaryTitleList.Count > 0)
            {
                foreach (SummaryTitle item in zbDataContext.Configuration.Summarys.SummaryTitleList)
                {
                    item.DisplayName = PmsConsts.TbSummaryTitleDisplayName;
                    foreach (SummaryItems items in item.SummaryItemList)
                    {
                        foreach (SummaryItem summaryItem in items.SummaryItemList)
                        {
                            summaryItem.DisplayName = PmsConsts.TbSummaryItemDisplayName;
                        }
                    }
                }
            }
            if (zbDataContext.Configuration.SingTenders.SingTenderList.Count > 0)
            {
                foreach (SingTender item in zbDataContext.Configuration.SingTenders.SingTenderList)
                {
                    item.DisplayName = PmsConsts.TbSingTenderDisplayName;
                }
            }
            if (zbDataContext.Configuration.Adds.AddList.Count > 0)
            {
                foreach (Add item in zbDataContext.Configuration.Adds.AddList)
                {
                    item.DisplayName = PmsConsts.TbAddsDisplayName;
                }
            }
            if (zbDataContext.Configuration.Attachments.AttachmentList.Count > 0)
            {
                foreach (Attachment item in zbDataContext.Configuration.Attachments.AttachmentList)
                {
                    item.DisplayName = PmsConsts.TbAttachmentDisplayName;
                }
            }
        }
        /// <summary>
        /// 复制对应文件到临时目录
        /// </summary>
        /// <param name="zbDataContext"></param>
        private void CopyFile(IZbDataContext zbDataContext)
        {
            // The letter folder is copied only if the source has one; CreateDirectorys later
            // checks the copy's existence to decide whether to add a letter node.
            string sourcePath = Path.Combine(zbDataContext.TemporaryPath, PmsConsts.DirectoryTbh);
            if (Directory.Exists(sourcePath))
            {
                AppHelper.CopyFolder(sourcePath,
                    Path.Combine(TemporaryPath, PmsConsts.DirectoryTbh));
            }
            // The input interface file is copied into both the build and temporary folders; unlike
            // the copies below, these calls pass no overwrite flag.
            string interfaceConfPath = Path.Combine(zbDataContext.TemporaryPath, PmsConsts.InputInterfaceConfPath);
            if (File.Exists(interfaceConfPath))
            {
                File.Copy(interfaceConfPath, Path.Combine(BuildPath, PmsConsts.InputInterfaceConfPath));
                File.Copy(interfaceConfPath, Path.Combine(TemporaryPath, PmsConsts.InputInterfaceConfPath));
            }
            string reviewConfigPath = Path.Combine(zbDataContext.TemporaryPath, PmsConsts.ReviewConfigurationXml);
            if (File.Exists(reviewConfigPath))
            {
                File.Copy(reviewConfigPath, Path.Combine(TemporaryPath, PmsConsts.ReviewConfigurationXml), true);
            }
            string signXmlPath = Path.Combine(zbDataContext.TemporaryPath, PmsConsts.SingXml);
            if (File.Exists(signXmlPath))
            {
                File.Copy(signXmlPath, Path.Combine(TemporaryPath, PmsConsts.SingXml), true);
            }
            string fileVersionPath = Path.Combine(zbDataContext.TemporaryPath, PmsConsts.FileVersion);
            if (File.Exists(fileVersionPath))
            {
                File.Copy(fileVersionPath, Path.Combine(TemporaryPath, PmsConsts.FileVersion), true);
            }
            // The bill-of-quantities attachment is copied under AppHelper.DbName rather than its
            // own file name, so later code can find it at a fixed path.
            Attachment att = zbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(PmsConsts.ZBboqQDpm));
            if (att != null)
            {
                string qdpmPath = Path.Combine(zbDataContext.TemporaryPath, att.Value);
                if (File.Exists(qdpmPath))
                {
                    File.Copy(qdpmPath, Path.Combine(TemporaryPath, AppHelper.DbName), true);
                }
            }
            // This attachment keeps its own relative name in the temporary folder;
            // CreateAttachment copies the same file again with overwrite.
            Attachment sszbAttachment = zbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(PmsConsts.TokenSszb));
            if (sszbAttachment != null)
            {
                string sszbPath = Path.Combine(zbDataContext.TemporaryPath, sszbAttachment.Value);
                if (File.Exists(sszbPath))
                {
                    File.Copy(sszbPath, Path.Combine(TemporaryPath, sszbAttachment.Value), true);
                }
            }
        }
        /// <summary>
        /// 生成目录
        /// </summary>
        /// <param name="zbDataContext"></param>
        private FileDirectorys CreateDirectorys(IZbDataContext zbDataContext)
        {
            // Returns the directory tree for the tender. It first generates one directory per
            // review-flow flag. It then overlays texts and nodes from the source's tender
            // directories. Finally it keeps only directories named in that source list, in its
            // order. If the source list is empty the result is empty, even when review flags
            // generated directories.
            FileDirectorys fileDirectorys = new FileDirectorys();
            // The key is a bit set: 16, 8, 4, 2 and 1 each add one directory. For example 13 = 8 +
            // 4 + 1 yields the 8, 4 and 1 directories in that order, and 0 or a negative key
            // yields none.
            int reviewflow = zbDataContext.ReviewConig.ReviewFlow.Key;
            // Each branch subtracts its own bit, so the loop ends after one pass per set bit. The
            // largest remaining flag is always handled first.
            while (reviewflow > 0)
            {
                // Directories for flags 16, 8 and 4 all hold a single PDF node whose hint is the
                // directory token.
                if (reviewflow >= 16)
                {
                    FileDirectory qt = new FileDirectory();
                    qt.Token = PmsConsts.QtToken;
                    qt.Text = PmsConsts.DirectoryTextQt;
                    qt.DisplayName = PmsConsts.TbDirectoryDisplayName;
                    Nodes nodes = new Nodes();
                    Node n = new Node();
                    n.Token = PmsConsts.TokenModulePdf;
                    n.Text = PmsConsts.DirectoryTextQt;
                    n.Offset = 1;
                    n.Hint = PmsConsts.QtToken;
                    n.DisplayName = PmsConsts.TbNodeDisplayName;
                    nodes.NodeList.Add(n);
                    qt.NodesList.Add(nodes);
                    fileDirectorys.DirectoryList.Add(qt);
                    reviewflow = reviewflow - 16;
                }
                else if (reviewflow >= 8)
                {
                    FileDirectory zg = new FileDirectory();
                    zg.Token = PmsConsts.ZgToken;
                    zg.Text = PmsConsts.DirectoryTextzg;
                    zg.DisplayName = PmsConsts.TbDirectoryDisplayName;
                    Nodes nodes1 = new Nodes();
                    Node n1 = new Node();
                    n1.Token = PmsConsts.TokenModulePdf;
                    n1.Text = PmsConsts.DirectoryTextzg;
                    n1.Offset = 1;
                    n1.Hint = PmsConsts.ZgToken;
                    n1.DisplayName = PmsConsts.TbNodeDisplayName;
                    nodes1.NodeList.Add(n1);
                    zg.NodesList.Add(nodes1);
                    fileDirectorys.DirectoryList.Add(zg);
                    reviewflow = reviewflow - 8;
                }
                else if (reviewflow >= 4)
                {
                    FileDirectory cre = new FileDirectory();
                    cre.Token = PmsConsts.CreToken;
                    cre.Text = PmsConsts.DirectoryTextcre;
                    cre.DisplayName = PmsConsts.TbDirectoryDisplayName;
                    Nodes nodes2 = new Nodes();
                    Node n2 = new Node();
                    n2.Token = PmsConsts.TokenModulePdf;
                    n2.Text = PmsConsts.DirectoryTextcre;
                    n2.Offset = 1;
                    n2.Hint = PmsConsts.CreToken;
                    n2.DisplayName = PmsConsts.TbNodeDisplayName;
                    nodes2.NodeList.Add(n2);
                    cre.NodesList.Add(nodes2);
                    fileDirectorys.DirectoryList.Add(cre);
                    reviewflow = reviewflow - 4;
                }
                else if (reviewflow >= 2)
                {
                    FileDirectory tec = new FileDirectory();
                    tec.Token = PmsConsts.TecToken;
                    tec.Text = PmsConsts.DirectoryTexttec;
                    tec.DisplayName = PmsConsts.TbDirectoryDisplayName;
                    Nodes nodes3 = new Nodes();
                    // The technical directory gets one assessment-item node per selected review
                    // content in reviews pointing at the technical token. Unselected contents are
                    // skipped.
                    foreach (ZbReview item in zbDataContext.ReviewConig.Reviews.ReviewList)
                    {
                        if (item.Pointref.Equals(PmsConsts.TecToken))
                        {
                            foreach (ZbReviewContent m in item.ReviewContents.RcList)
                            {
                                if (!m.Selected)
                                    continue;
                                nodes3.NodeList.Add(new Node()
                                {
                                    Token = PmsConsts.TokenModuleAssessmentItem,
                                    Text = m.Text,
                                    Offset = 0,
                                    Hint = PmsConsts.TecToken,
                                    DisplayName = PmsConsts.TbNodeDisplayName
                                });
                            }
                        }
                    }
                    // When no content is selected, a single PDF node is added so the directory is
                    // never empty.
                    if (nodes3.NodeList.Count == 0)
                    {
                        nodes3.NodeList.Add(new Node()
                        {
                            Token = PmsConsts.TokenModulePdf,
                            Text = PmsConsts.DirectoryTexttec,
                            Offset = 1,
                            Hint = PmsConsts.TecToken,
                            DisplayName = PmsConsts.TbNodeDisplayName
                        });
                    }
                    tec.NodesList.Add(nodes3);
                    fileDirectorys.DirectoryList.Add(tec);
                    reviewflow = reviewflow - 2;
                }
                else if (reviewflow == 1)
                {
                    FileDirectory bus = new FileDirectory();
                    bus.Token = PmsConsts.BusToken;
                    bus.Text = PmsConsts.DirectoryTextbus;
                    bus.DisplayName = PmsConsts.TbDirectoryDisplayName;
                    Nodes nodes4 = new Nodes();
                    Node n3 = new Node();
                    n3.Token = PmsConsts.TokenModulePdf;
                    n3.Text = PmsConsts.DirectoryTextbus;
                    n3.Offset = 1;
                    n3.Hint = PmsConsts.DirectoryTextbus;
                    n3.DisplayName = PmsConsts.TbNodeDisplayName;
                    nodes4.NodeList.Add(n3);

                    // 投标报价说明、工具版（软件版格式）报价
                    Add hasqdAdd = _cfg.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.HasqdToken));
                    // A missing option counts the same as "1", so the quotation note and
                    // software-format quotation nodes are added unless the option holds another
                    // value. A missing option occurs when AddAdds found no INI file.
                    if (hasqdAdd == null || hasqdAdd.Value.Equals("1"))
                    {
                        nodes4.NodeList.Add(new Node()
                        {
                            Token = PmsConsts.TokenModuleBzsm,
                            Text = "投标报价说明",
                            Offset = 1,
                            Hint = PmsConsts.TokenModuleBzsm,
                            DisplayName = PmsConsts.TbNodeDisplayName
                        });
                        nodes4.NodeList.Add(new Node()
                        {
                            Token = PmsConsts.TokenModuleTbs,
                            Text = PmsConsts.ImportQd + "（软件版格式）",
                            Offset = 1,
                            Hint = PmsConsts.ImportQd,
                            DisplayName = PmsConsts.TbNodeDisplayName
                        });
                    }

                    // 投标函（Html）
                    if (System.IO.Directory.Exists(System.IO.Path.Combine(TemporaryPath, PmsConsts.DirectoryTbh)))
                    {
                        // When the letter folder was copied, a null or empty flag gives a PDF
                        // letter node, "是" gives an HTML letter node, and any other value gives a
                        // PDF node.
                        if (string.IsNullOrEmpty(_needHtmlTbh))
                        {
                            nodes4.NodeList.Add(new Node()
                            {
                                Token = PmsConsts.TokenModulePdf,
                                Text = PmsConsts.TokenModuleTbh,
                                Offset = 1,
                                Hint = PmsConsts.TokenModuleTbh,
                                DisplayName = PmsConsts.TbNodeDisplayName
                            });
                        }
                        else
                        {
                            if (_needHtmlTbh.Equals("是"))
                            {
                                nodes4.NodeList.Add(new Node()
                                {
                                    Token = PmsConsts.TokenModuleTbh,
                                    Text = PmsConsts.TokenModuleTbh,
                                    Offset = 1,
                                    Hint = PmsConsts.TokenModuleTbh,
                                    DisplayName = PmsConsts.TbNodeDisplayName
                                });
                            }
                            else
                            {
                                nodes4.NodeList.Add(new Node()
                                {
                                    Token = PmsConsts.TokenModulePdf,
                                    Text = PmsConsts.TokenModuleTbh,
                                    Offset = 1,
                                    Hint = PmsConsts.TokenModuleTbh,
                                    DisplayName = PmsConsts.TbNodeDisplayName
                                });
                            }
                        }
                    }
                    bus.NodesList.Add(nodes4);
                    fileDirectorys.DirectoryList.Add(bus);
                    reviewflow--;
                }
            }
            // Overlay pass: for each source directory that matches a generated one by token, the
            // source text wins. The source nodes replace the generated ones when the first node
            // group has nodes; otherwise a single PDF node named after the source text is used.
            if (zbDataContext.Configuration.TbDirectorys.DirectoryList.Count > 0)
            {
                foreach (FileDirectory item in zbDataContext.Configuration.TbDirectorys.DirectoryList)
                {
                    FileDirectory generatedDirectory = fileDirectorys.DirectoryList.Find(a => a.Token.Equals(item.Token));
                    if (generatedDirectory != null)
                    {
                        generatedDirectory.Text = item.Text;
                        // A null first group counts as having no nodes, which leads to the
                        // single-PDF-node fallback below.
                        if (item.NodesList.Count > 0 && (item.NodesList[0] == null ? false : item.NodesList[0].NodeList.Count > 0))
                        {
                            foreach (Node n in item.NodesList[0].NodeList)
                            {
                                // Only nodes already tokened as the HTML letter are rewritten.
                                // Their hint and ref both take the node text, and the token
                                // follows the flag.
                                if (n.Token.Equals(PmsConsts.TokenModuleTbh))
                                {
                                    // This check is for null only, so a null flag keeps the HTML
                                    // token. An empty flag reaches the comparison below and
                                    // becomes PDF, unlike the bus branch, which gives PDF for both
                                    // null and empty.
                                    if (_needHtmlTbh == null)
                                    {
                                        //默认
                                        n.Token = PmsConsts.TokenModuleTbh;
                                        n.Hint = n.Text;
                                        n.Ref = n.Text;
                                        n.Offset = 1;
                                        n.DisplayName = PmsConsts.TbNodeDisplayName;
                                    }
                                    else
                                    {
                                        //有值
                                        if (_needHtmlTbh.Equals("是"))
                                        {
                                            n.Token = PmsConsts.TokenModuleTbh;
                                            n.Hint = n.Text;
                                            n.Ref = n.Text;
                                            n.Offset = 1;
                                            n.DisplayName = PmsConsts.TbNodeDisplayName;
                                        }
                                        else
                                        {
                                            n.Token = PmsConsts.TokenModulePdf;
                                            n.Ref = n.Text;
                                            n.Hint = n.Text;
                                            n.Offset = 1;
                                            n.DisplayName = PmsConsts.TbNodeDisplayName;
                                        }
                                    }
                                }
                            }
                            // The generated directory takes the source's node list itself,
                            // including the nodes rewritten above.
                            generatedDirectory.NodesList = item.NodesList;
                        }
                        else
                        {
                            generatedDirectory.NodesList = new List<Nodes>();
                            generatedDirectory.NodesList.Add(new Nodes());
                            generatedDirectory.NodesList[0].NodeList.Add(new Node()
                            {
                                Token = PmsConsts.TokenModulePdf,
                                Text = item.Text,
                                Offset = 1,
                                Hint = item.Token,
                                DisplayName = PmsConsts.TbNodeDisplayName
                            });
                        }
                    }
                }
            }

            // Final pass: the result follows the source list's order and contents. A generated
            // directory missing from the source list is dropped, and a source directory with no
            // generated match keeps its own nodes.
            List<FileDirectory> newItems = new List<FileDirectory>();
            foreach (var fileDirectoryItem in zbDataContext.Configuration.TbDirectorys.DirectoryList)
            {
                var generatedDirectory =
                    fileDirectorys.DirectoryList.Find(a => a.Token.Equals(fileDirectoryItem.Token));
                if (generatedDirectory != null)
                {
                    newItems.Add(new FileDirectory()
                    {
                        Token = fileDirectoryItem.Token,
                        Text = fileDirectoryItem.Text,
                        DisplayName = PmsConsts.TbDirectoryDisplayName,
                        NodesList = generatedDirectory.NodesList
                    });
                }
                else
                {
                    newItems.Add(new FileDirectory()
                    {
                        Token = fileDirectoryItem.Token,
                        Text = fileDirectoryItem.Text,
                        DisplayName = PmsConsts.TbDirectoryDisplayName,
                        NodesList = fileDirectoryItem.NodesList
                    });
                }
            }

            // Replaces the generated list, so later lookups on the returned object see only the
            // reordered items.
            fileDirectorys.DirectoryList = newItems;
            return fileDirectorys;
        }
        /// <summary>
        /// 处理附件信息
        /// </summary>
        /// <param name="zbDataContext"></param>
        /// <returns></returns>
        private List<Attachment> CreateAttachment(IZbDataContext zbDataContext)
        {
            // Keeps only the PDF, bill XML and one further attachment kind; every other attachment
            // is left out of the tender configuration.
            List<Attachment> attachments = new List<Attachment>();
            foreach (Attachment item in zbDataContext.Configuration.Attachments.AttachmentList)
            {
                // Token comparison is exact and case-sensitive, since it uses string.Equals with
                // no comparer.
                if (item.Token.Equals(PmsConsts.AttachmentTokenZbFilePdf) || item.Token.Equals(PmsConsts.AttachmentTokenQdXml)
                    || item.Token.Equals(PmsConsts.TokenSszb))
                {
                    // FileType and Relation are reset to empty strings; only the token and the
                    // relative file value carry over.
                    attachments.Add(new Attachment()
                    {
                        FileType = "",
                        Relation = "",
                        Token = item.Token,
                        Value = item.Value,
                        DisplayName = PmsConsts.TbAttachmentDisplayName
                    });
                    // Copies each kept file to the same relative name in the temporary folder with
                    // overwrite; a missing source file still leaves its attachment entry in the
                    // list.
                    string filepath = Path.Combine(zbDataContext.TemporaryPath, item.Value);
                    if (File.Exists(filepath))
                    {
                        File.Copy(filepath, Path.Combine(TemporaryPath, item.Value), true);
                    }
                }
            }
            return attachments;
        }

        /// <summary>
        /// /添加投标文件及附加参数
        /// </summary>
        /// <param name="zbDataContext"></param>
        private void AddAdds(IZbDataContext zbDataContext)
        {
            // The path is built by plain concatenation rather than Path.Combine, so the separator
            // must come from the two strings themselves.
            string filePath = zbDataContext.TemporaryPath + PmsConsts.ConfigIniFile;
            // Without the INI file no options are added, not even the defaults, and the
            // technical-seal entries are skipped too.
            if (!File.Exists(filePath))
            {
                return;
            }
            Ini ini = new Ini(filePath);
            string hasqdValue = ini.ReadValue(PmsConsts.HasqdToken, PmsConsts.HasqdToken);
            string haswdValue = ini.ReadValue(PmsConsts.HaswdToken, PmsConsts.HaswdToken);
            string hasltValue = ini.ReadValue(PmsConsts.HasltToken, PmsConsts.HasltToken);
            //加密选项的KEY值，有的投标文件用到
            string jm = ini.ReadValue(PmsConsts.JmToken, "Encrypt");
            //获取签章选项的KEY值标识
            string signInfo = ini.ReadValue(PmsConsts.NeedqzToken, "Sign");
            //获取水印选项的KEY值标识
            string watermark = ini.ReadValue(PmsConsts.OutwaterToken, "WaterMark");
            //排序信息
            string mergeOrder = ini.ReadValue(PmsConsts.BusMergeOrderToken, PmsConsts.BuildFileSection);
            // A missing encryption key defaults to "PMCA"; single quotes are stripped otherwise,
            // so 'ABC' becomes ABC.
            jm = string.IsNullOrEmpty(jm) ? "PMCA" : jm.Replace("'", "");
            // Each call appends a new entry without checking for an existing one with the same
            // token, so running this twice would duplicate the options.
            UpdateAddToken(PmsConsts.HasqdToken, hasqdValue, "1");
            UpdateAddToken(PmsConsts.HaswdToken, haswdValue, "1");
            // Defaults differ per option: quotation and answer default to "1", the third flag to
            // "0", signing to "0", and watermark and merge order to empty.
            UpdateAddToken(PmsConsts.HasltToken, hasltValue, "0");
            UpdateAddToken(PmsConsts.JmToken, jm, "PMCA");
            UpdateAddToken(PmsConsts.NeedqzToken, signInfo, "0");
            UpdateAddToken(PmsConsts.OutwaterToken, watermark, "");
            UpdateAddToken(PmsConsts.BusMergeOrderToken, mergeOrder, "");
            // For each review content referring to the technical-bid definition, one
            // technical-seal entry is appended. It reads the first add category, so an empty
            // category list throws.
            foreach (var item in zbDataContext.ReviewConig.Reviews.ReviewList)
            {
                foreach (var reviewContent in item.ReviewContents.RcList)
                {
                    if (reviewContent.Tokenref.Equals(PmsConsts.Jsbdef))
                    {
                        var tecSealedAdd =
                            reviewContent.AddCategorys.AddCategoryList[0].Adds.AddList.Find(
                                a => a.Key.Equals(PmsConsts.TecsealedToken));
                        if (tecSealedAdd != null)
                        {
                            // Only an exact match with the anonymous type gives the anonymous
                            // value; any other value, or a missing entry, gives the named type.
                            if (tecSealedAdd.Value.Equals(PmsConsts.TecTypeAn))
                            {
                                _cfg.Adds.AddList.Add(new Add()
                                {
                                    Token = PmsConsts.TecsealedToken,
                                    Value = PmsConsts.TecTypeAn,
                                    DisplayName = PmsConsts.TbAddsDisplayName
                                });
                            }
                            else
                            {
                                _cfg.Adds.AddList.Add(new Add()
                                {
                                    Token = PmsConsts.TecsealedToken,
                                    Value = PmsConsts.TecTypeMing,
                                    DisplayName = PmsConsts.TbAddsDisplayName
                                });
                            }
                        }

                        else
                        {
                            _cfg.Adds.AddList.Add(new Add()
                            {
                                Token = PmsConsts.TecsealedToken,
                                Value = PmsConsts.TecTypeMing,
                                DisplayName = PmsConsts.TbAddsDisplayName
                            });
                        }
                    }
                }
            }
        }

        private void InitInputInterfaceConfig()
        {
            // A missing file leaves _inputInterface null, so the next read of InputInterfaceConfig
            // tries to load it again.
            string filepath = System.IO.Path.Combine(TemporaryPath, PmsConsts.InputInterfaceConfPath);
            if (!System.IO.File.Exists(filepath))
            {
                return;
            }
            _inputInterface = InputInterfaceHelper.LoadWholeProject(filepath);
            // The check and report paths are global on AppHelper, so loading this project changes
            // them for every caller in the process.
            AppHelper.CheckConfigPath =
                System.IO.Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.TbCheckConfigPath);
            AppHelper.ReportPath =
                System.IO.Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.TbReportPath);
        }

        /// <summary>
        /// 添加附加参数，值为空时使用默认值
        /// </summary>
        /// <param name="token"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        private void UpdateAddToken(string token, string value, string defaultValue)
        {
            // Null and empty both count as missing; the entry is always appended, with either the
            // read value or the default.
            if (string.IsNullOrEmpty(value))
            {
                _cfg.Adds.AddList.Add(new Add()
                {
                    Token = token,
                    Value = defaultValue,
                    DisplayName = PmsConsts.TbAddsDisplayName
                });
            }
            else
            {
                _cfg.Adds.AddList.Add(new Add()
                {
                    Token = token,
                    Value = value,
                    DisplayName = PmsConsts.TbAddsDisplayName
                });
            }
        }

        /// <summary>
        /// 项目配置信息
        /// </summary>
        public Configuration Configuration
        {
            get
            {
                // Only the short constructor leaves the field null, so only that path reads the
                // template file from the temporary folder.
                if (_cfg == null)
                {
                    InitReadCfg();
                }
                return _cfg;
            }
        }

        /// <summary>
        /// 输入接口属性
        /// </summary>
        public InputInterface InputInterfaceConfig
        {
            get
            {
                // Each read retries the load while the field stays null; a loaded value is cached
                // for later reads.
                if (_inputInterface == null)
                {
                    InitInputInterfaceConfig();
                }
                return _inputInterface;
            }
            // Assignments are ignored; the value only ever comes from the file in the temporary
            // folder.
            set { }
        }

        public void CopyConfiguration()
        {

            // The working configuration is written to the temporary folder first, so the
            // deserialized copy matches its current state.
            if (SaveCfgXml())
            {
                string cfgPath = Path.Combine(TemporaryPath, PmsConsts.TbTemplateFile);
                // Deserializing from the file gives a separate object graph, so later edits to the
                // build configuration do not touch the working one.
                _bulidConfiguration = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(cfgPath, System.Text.Encoding.UTF8, true);
                // The build configuration starts with no attachments; callers fill them in before
                // it is written.
                _bulidConfiguration.Attachments.AttachmentList = new List<Attachment>();
            }
            else
            {
                BZMessageBoxEx.Error("初始化配置文件失败！！", null );
                ErrorWrap.Log(Log, null, "初始化配置文件BulidConfiguration失败！！");
            }

        }
        public void InitBuildConfiguration(string path)
        {
            // Serializes the build configuration as the template file in the given folder,
            // replacing a file already there; see the BulidConfiguration setter for which folder.
            string cfgPath = Path.Combine(path, PmsConsts.TbTemplateFile);
            XmlSerializerHelper.XmlSerializeToFile(_bulidConfiguration, cfgPath, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// 项目配置信息
        /// </summary>
        public Configuration BulidConfiguration
        {
            get
            {

                return _bulidConfiguration;
            }
            // The setter stores the new value and then writes it to disk. It writes to BuildPath,
            // or to TemporaryPath when BuildPath is empty.
            set
            {
                _bulidConfiguration = value;
                if (String.IsNullOrEmpty(BuildPath))
                {
                    InitBuildConfiguration(TemporaryPath);
                }
                else
                {
                    InitBuildConfiguration(BuildPath);
                }
            }
        }

        /// <summary>
        /// 临时目录
        /// </summary>
        public string TemporaryPath { get; set; }

        /// <summary>
        /// 生成目录
        /// </summary>
        public string BuildPath { get; set; }

        /// <summary>
        /// 清单项目名称
        /// </summary>
        public string QdProjectName { get; set; }

        /// <summary>
        /// 项目文件名+目录（*.tbproj）
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 保存文件名
        /// </summary>
        public string SaveProjectName { get; set; }
        /// <summary>
        /// 无目录的文件名 
        /// </summary>
        public string ProjectName
        {
            get
            {
                // Strips folder and extension, for example "dir/b.tbproj" gives "b".
                return Path.GetFileNameWithoutExtension(FileName);
            }
        }
        public BidFileType BidFileType
        {
            get { return _bidFileType; }
            set
            {
                _bidFileType = value;
                // Reading InputInterfaceConfig may itself load the file and set these paths. The
                // paths are set again here so that changing the bid file type refreshes them even
                // when the interface was already cached.
                if (InputInterfaceConfig != null)
                {
                    AppHelper.CheckConfigPath =
                        System.IO.Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.TbCheckConfigPath);
                    AppHelper.ReportPath =
                        System.IO.Path.Combine(AppHelper.AppDir, InputInterfaceConfig.InputConfiginformation.TbReportPath);
                }
            }
        }

        public EditMode EditMode { get; set; }

        // 主版本号
        public int MajVer { get; set; }
        // 副版本号
        public int MinVer { get; set; }

        public string JmClass
        {
            get
            {
                string value = "";
                if (_cfg != null)
                {
                    // Reads the field rather than the Configuration property, so it returns an
                    // empty string without loading from disk when no configuration exists yet.
                    // Otherwise it returns the first JM_Class entry's value.
                    foreach (Add item in _cfg.Adds.AddList)
                    {
                        if (item.Token.Equals("JM_Class"))
                        {
                            value = item.Value;
                            break;
                        }
                    }
                }
                return value;
            }
        }

        public bool Load()
        {
            return true;
        }
        private bool SaveCfgXml()
        {
            // Writes nothing when the configuration is null, and returns true in either case.
            string cfgPath = Path.Combine(TemporaryPath, PmsConsts.TbTemplateFile);
            if (_cfg != null)
            {
                XmlSerializerHelper.XmlSerializeToFile(_cfg, cfgPath, System.Text.Encoding.UTF8);
                Log.Info("SaveCfgXml finish..");
            }
            return true;
        }
        private bool SaveBuildCfgXml()
        {
            // Creates the build folder if it was removed. Without a build configuration it writes
            // nothing but still returns true.
            if (!Directory.Exists(BuildPath))
            {
                Directory.CreateDirectory(BuildPath);
            }
            if (!String.IsNullOrEmpty(BuildPath))
            {
                string path = Path.Combine(BuildPath, PmsConsts.TbTemplateFile);
                if (_bulidConfiguration != null)
                {
                    XmlSerializerHelper.XmlSerializeToFile(_bulidConfiguration, path, System.Text.Encoding.UTF8);
                    Log.Info("SavebulidConfigurationXml finish..");
                }
            }
            return true;
        }
        private bool SaveCfg()
        {
            // The build configuration is written only after the working one; the two writers use
            // separate folders and files.
            return SaveCfgXml() && SaveBuildCfgXml();
        }
        public bool Save()
        {
            return SaveCfg();
        }
    }
}
