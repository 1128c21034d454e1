using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using log4net;
using PMSCommonApi.PDF;
using PMSFramework.Service;
using PMSFramework.Utils;
using PMSPDFHelperByITextSharp;
using ServiceContract.drarolia;
using ServiceContract.drarolia.BidTbzc;
using static ServiceContract.drarolia.BidTbzc.GetSignXml;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using WPF.PMSUI.views;

namespace PMSSignature.ViewModel
{
    /// <summary>
    /// View model for the signing window. Init builds the output folder from the bid's temporary
    /// files and fills the file tree; the check methods decide whether generation may go on.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ITbModuleContext TbModuleContext { get; set; }
        private IPdfReader PdfReader { get; set; }
        private string TemporaryPath;
        private string BuildPath;
        private ContentControl _pdfview;
        public ContentControl PdfView
        {
            get { return _pdfview; }
            set
            {
                _pdfview = null;
                _pdfview = value;
                RaisePropertyChanged("PdfView");

            }
        }
        public bool InitScess { get; set; } = true;

        /// <summary>
        ///     电子签章apptoken，用于获取电子签章pdf的服务
        /// </summary>
        private string signToken { get; set; }
        private LeftTreeView _selectTreeViewNode = new LeftTreeView();
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public List<LeftTreeView> TreeViewList
        {
            get { return _treeViewList; }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }
        private List<LeftTreeView> _treeViewList = new List<LeftTreeView>();

        /// <summary>
        /// 判断技术标是否暗标
        /// </summary>
        private bool tecQz = false;
        private bool isTecan = false;
        /// <summary>
        /// 主窗口viewmodel的构造函数
        /// </summary>
        public MainWindowViewModel()
        {
            InitPdfView();

        }

        /// <summary>
        /// 获取签章信息
        /// </summary>
        /// <returns></returns>
        public bool GetSignImformation()
        {
            //保存一下批注
            PdfReader.Save();
            //创建专用PDF上下文（阅读器上下文）
            IServiceReference reference = BundleActivator.BundleContext.GetServiceReference<IPdfContextFactory>();
            IPdfContextFactory pdfContextFactory = BundleActivator.BundleContext.GetService<IPdfContextFactory>(reference);
            IPdfContext ipdfContext = pdfContextFactory.CreatePdfContext();
            //准备开始签章前对各文件检查是否已经签章
            var singxmlPath = Path.Combine(TbModuleContext.GetDataContex().TemporaryPath, PmsConsts.SingXml);
            if (File.Exists(singxmlPath))
            {
                var bResult = false;
                var sign = SignHelper.CreateEditorConfigValue(singxmlPath);
                if (sign.Signs.Count == 0)
                    return true;
                var signListString = "未检查到以下签章：\r\n";
                foreach (var signSign in sign.Signs)
                {
                    // A value of "0" in the sign list means the file needs no check.
                    if (signSign.Value.Equals("0"))
                        continue;
                    //如果应有签的文件内未找到签章信息，则不允许签章
                    var treeViewnode = TreeViewList.Find(a => a.Token.Equals(signSign.Token));
                    // Entries with no tree node or no output file on disk are passed over.
                    if (treeViewnode != null && File.Exists(treeViewnode.FileName))
                    {
                        //判断技术标是暗标 那么就不允许签章
                        if (isTecan)
                        {
                            // A sealed tech file under tec_sealed=1 must have no signature at all.
                            // Any signature stops generation at once.
                            if (treeViewnode.Token.Equals(PmsConsts.TecToken) && tecQz)
                            {
                                var SignVals = ipdfContext.GetSignInfoList(treeViewnode.FileName);
                                if (SignVals.Count > 0 && !string.IsNullOrEmpty(SignVals[0]))
                                {
                                    BZMessageBoxEx.Error("技术标为暗标且不允许签章，请删除签章！！！");
                                    return false;
                                }
                            }
                        }

                        if (treeViewnode.IsNeedQZ)
                        {
                            //如果标段是暗标，则保障他的时候技术文件不去判断有没有签章
                            if (tecQz && treeViewnode.Token.Equals(PmsConsts.TecToken))
                            {
                                continue;
                            }
                            var SignVals = ipdfContext.GetSignInfoList(treeViewnode.FileName);
                            // A file counts as signed when at least one signature entry is not
                            // empty.
                            if (SignVals.Find(a => !string.IsNullOrEmpty(a)) == null)
                            {
                                signListString += treeViewnode.Name + "文件：\r\n";
                                bResult = true;
                            }
                        }
                    }
                }
                // Missing signatures are collected first and shown together in one message.
                if (bResult)
                {
                    BZMessageBoxEx.Error(signListString);
                    return false;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Same rules as GetSignImformation, but for the provincial CA reader. Signature counts
        /// come from the open viewer, and "signed" means the file's name appears in PdfSignXml.xml
        /// in BuildPath.
        /// </summary>
        public bool RenvaraiWebNetGetSignImformation()
        {
            //保存一下批注
            PdfReader.Save();
            IServiceReference reference = BundleActivator.BundleContext.GetServiceReference<IPdfContextFactory>();
            IPdfContextFactory pdfContextFactory = BundleActivator.BundleContext.GetService<IPdfContextFactory>(reference);
            IPdfReader pdfReader = PdfView as IPdfReader;
            //准备开始签章前对各文件检查是否已经签章
            var singxmlPath = Path.Combine(TbModuleContext.GetDataContex().TemporaryPath, PmsConsts.SingXml);
            if (File.Exists(singxmlPath))
            {
                var bResult = false;
                var sign = SignHelper.CreateEditorConfigValue(singxmlPath);
                if (sign.Signs.Count == 0)
                    return true;
                var signListString = "未检查到以下签章：\r\n";
                foreach (var signSign in sign.Signs)
                {
                    if (signSign.Value.Equals("0"))
                        continue;
                    //如果应有签的文件内未找到签章信息，则不允许签章
                    var treeViewnode = TreeViewList.Find(a => a.Token.Equals(signSign.Token));
                    if (treeViewnode != null && File.Exists(treeViewnode.FileName))
                    {
                        //判断技术标是暗标 那么就不允许签章
                        if (isTecan)
                        {
                            if (treeViewnode.Token.Equals(PmsConsts.TecToken) && tecQz)
                            {
                                int signCount = pdfReader.GetSignCountForPage(treeViewnode.FileName, "0", "0");
                                if (signCount > 0)
                                {
                                    BZMessageBoxEx.Error("技术标为暗标且不允许签章，请删除签章！！！");
                                    return false;
                                }
                            }
                        }

                        if (treeViewnode.IsNeedQZ)
                        {
                            // A required file with no PdfSignXml.xml at all means nothing has been
                            // signed yet.
                            if (!File.Exists(TbModuleContext.GetDataContex().BuildPath + "\\PdfSignXml.xml"))
                            {
                                BZMessageBoxEx.Error("请先签章后再生成文件！");
                                return false;
                            }

                            TbzcChoseDataManager modifysignInfo = new TbzcChoseDataManager(TbModuleContext.GetDataContex().BuildPath + "\\PdfSignXml.xml");
                            TjDataFileData tjSignlist = modifysignInfo.GetCreatSignChoseData();
                            string treeViewnodePdf = Path.GetFileName(treeViewnode.FileName);
                            // Only the first PdfSignList is searched, matched on file name without
                            // its folder.
                            PdfSignData signTmpTec = tjSignlist.PdfSignList[0].PdfSignItemList.Find(a => a.Name.Equals(treeViewnodePdf));
                            if (signTmpTec == null)
                            {
                                signListString += "\t" + treeViewnode.Name + "未签章\r\n";
                                bResult = true;
                            }
                        }
                    }
                }
                if (bResult)
                {
                    BZMessageBoxEx.Error(signListString);
                    return false;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        ///     获取相关app的服务的方法
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private static IPdfContext GetPdfContext(string token)
        {
            IServiceReference reference = BundleActivator.BundleContext.GetServiceReference(token);
            if (reference == null)
            {
                reference = BundleActivator.BundleContext.GetServiceReference<IPdfContextFactory>();
            }
            IPdfContextFactory pdfContextFactory = BundleActivator.BundleContext.GetService<IPdfContextFactory>(reference);
            return pdfContextFactory.CreatePdfContext();         
        }

        /// <summary>
        /// 初始化用于显示的PDF控件
        /// </summary>
        private void InitPdfView()
        {
            // CaType 1 selects the Tiangu CA module; any other value selects the provincial CA
            // module.
            signToken = PdfReaderUtils.StrModuleToken;
            BundleActivator.log.Info("签章PDF模块注册token为" + PmsConsts.CaType.ToString());
            switch (PmsConsts.CaType)
            {
                case 1:
                    signToken = PdfReaderUtils.StrModuleToken;
                    BundleActivator.log.Info("签章方式为天谷CA");
                    break;
                case 2:
                    signToken = PdfReaderUtils.StrModuleTokenRenvara;
                    BundleActivator.log.Info("签章方式为省互认CA");
                    break;
                default:
                    signToken = PdfReaderUtils.StrModuleTokenRenvara;
                    BundleActivator.log.Info("签章方式为省互认CA");
                    break;
            }
            PdfView = BundleActivator.GetModuleSvr().CreateModule(null, signToken, TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
            // If the selected module cannot be created, the KingGrid reader is used. PdfReader may
            // still be null, which is why later calls use ?.
            if (PdfView == null)
            {
                BundleActivator.log.Info("签章PDF模块初始化失败！初始化PDFReaderKingGrid！");
                PdfView = BundleActivator.GetModuleSvr().CreateModule(null, PdfReaderUtils.StrModuleTokenKingGrid, TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
            }
            PdfReader = PdfView as IPdfReader;
            //初始化
            PdfReader?.SetBrowerType(PdfBrowerType.TuoGu);
        }

        /// <summary>
        /// Copies the sign list, file version, team file and database from the temp folder into
        /// BuildPath, overwriting older copies. Each one is copied only when it exists.
        /// </summary>
        private void CopyFileFromTempToBuild()
        {
            var signxmlTmppath = Path.Combine(TemporaryPath, PmsConsts.SingXml);
            if (File.Exists(signxmlTmppath))
            {
                File.Copy(signxmlTmppath, Path.Combine(BuildPath, PmsConsts.SingXml), true);
            }
            var filever = Path.Combine(TemporaryPath, PmsConsts.FileVersion);
            if (File.Exists(filever))
            {
                File.Copy(filever, Path.Combine(BuildPath, PmsConsts.FileVersion), true);
            }

            // When the team file exists and the build configuration has no InputSocialText
            // attachment yet, an attachment entry for it is added to the build configuration.
            var ysqqk = Path.Combine(TemporaryPath, Path.GetFileName(AppHelper.ProjectTeamInfoPath));
            if (File.Exists(ysqqk))
            {
                var att = TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Find(a => a.Token.Equals(PmsConsts.InputSocialText));
                if (att == null)
                {
                    TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(new Attachment
                    {
                        DisplayName = "TtbAttachment",
                        Token = PmsConsts.InputSocialText,
                        Value = Path.GetFileName(AppHelper.ProjectTeamInfoPath)
                    });
                }
                File.Copy(ysqqk, Path.Combine(BuildPath, Path.GetFileName(ysqqk)), true);
            }

            var Tbdb = Path.Combine(TemporaryPath, AppHelper.TbDbName);
            if (File.Exists(Tbdb))
            {
                File.Copy(Tbdb, Path.Combine(BuildPath, AppHelper.TbDbName), true);
            }


        }

        private bool MergeBus()
        {
            TemporaryPath = TbModuleContext.GetDataContex().TemporaryPath;
            if (!string.IsNullOrEmpty(TbModuleContext.GetDataContex().BuildPath) &&
                Directory.Exists(TbModuleContext.GetDataContex().BuildPath))
            {
                BuildPath = TbModuleContext.GetDataContex().BuildPath;
            }
            else
            {
                // No usable build folder yet: a new GUID-named folder is made under the app temp
                // dir. It is written back to the data context so later steps and Cancel use the
                // same folder.
                TbModuleContext.GetDataContex().BuildPath = BuildPath = Path.Combine(AppHelper.AppTemporaryDir, Guid.NewGuid().ToString());
            }
            if (!Directory.Exists(BuildPath))
            {
                Directory.CreateDirectory(BuildPath);
            }
            TbModuleContext.GetDataContex().CopyConfiguration();
            // Reset so the build attachment list holds only what this run puts into BuildPath.
            TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList = new List<Attachment>();
            // Runs after the reset, so the team attachment it adds stays in the build list.
            CopyFileFromTempToBuild();
            foreach (var fileDirectory in TbModuleContext.GetDataContex().BulidConfiguration.FileDirectorys
                .DirectoryList)
            {
                // Each directory in the build configuration is cut down to one node pointing at
                // page 1 of a single file. The build output holds one merged or copied file per
                // directory, not the original children.
                fileDirectory.NodesList[0] = new Nodes();
                fileDirectory.NodesList[0].NodeList.Add(new Node
                {
                    Token = PmsConsts.TokenModulePdf,
                    Text = fileDirectory.Text,
                    Hint = fileDirectory.Token,
                    Offset = 1,
                    DisplayName = PmsConsts.TbNodeDisplayName
                });
            }            //合并商务标
            // Reads the source Configuration, not BulidConfiguration, because the build copy's
            // nodes were just replaced above.
            foreach (var fileDirectory in TbModuleContext.GetDataContex().Configuration.FileDirectorys
                .DirectoryList)
            {
                if (fileDirectory.Token.Equals(PmsConsts.BusToken))
                {
                    var files = new List<FileListWhithMark>();
                    var adds = TbModuleContext.GetDataContex().Configuration.Adds.AddList.FirstOrDefault(
                        add => (PmsConsts.BusMergeOrderToken).Equals(add.Token))?.Value;
                    // When the merge-order setting equals BusMergeOrderNodeOrder, files are merged
                    // in the order their nodes appear, and nodes with no attachment or an empty
                    // value are skipped. Otherwise the fixed order below is used.
                    if (!string.IsNullOrEmpty(adds) && (PmsConsts.BusMergeOrderNodeOrder).Equals(adds))
                    {
                        foreach (var nodes in fileDirectory.NodesList)
                        {
                            foreach (var node in nodes.NodeList)
                            {
                                var att = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                                    .Find(a => a.Token.Equals(node.Hint));
                                if (att == null || string.IsNullOrEmpty(att.Value))
                                    continue;
                                var pathbus = Path.Combine(TemporaryPath,att.Value);
                                files.Add(new FileListWhithMark()
                                {
                                    FilePath = pathbus,
                                    MarkName = att.Token
                                });
                            }
                        }

                    }
                    else
                    {

                        var bus = "";
                        var tbh = "";
                        var qd = "";
                        var dy = "";
                        var bj = "";
                        var billQd = "";
                        foreach (var nodes in fileDirectory.NodesList)
                        {
                            foreach (var node in nodes.NodeList)
                            {
                                // These hints are the fixed-order parts added after this loop, so
                                // they are left out here to avoid merging them twice.
                                if (node.Hint.Equals(PmsConsts.DirectoryTextbus) || node.Hint.Equals(PmsConsts.BusToken) ||
                                    node.Hint.Equals(PmsConsts.TokenModuleTbh) || node.Hint.Equals(PmsConsts.ImportQd) ||
                                    node.Hint.Equals(PmsConsts.TokenModuleBzsm))
                                    continue;
                                var att = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                                    .Find(a => a.Token.Equals(node.Hint));
                                if (att != null)
                                {
                                    // Other business nodes go first in node order. Their paths are
                                    // added without a File.Exists check, unlike the fixed parts
                                    // below.
                                    bj = Path.Combine(TemporaryPath, att.Value);
                                    files.Add(new FileListWhithMark()
                                    {
                                        FilePath = bj,
                                        MarkName = att.Token
                                    });
                                }
                            }
                        }
                        //商务标资料
                        var buss = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                            .Find(a => a.Token.Equals(PmsConsts.BusToken)|| a.Token.Equals(PmsConsts.DirectoryTextbus));
                        //投标函
                        var tbhs = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                            .Find(a => a.Token.Equals(PmsConsts.TokenModuleTbh));
                        var qds = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                            .Find(a => a.Token.Equals(PmsConsts.ImportQd));
                        var dys = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                            .Find(a => a.Token.Equals(PmsConsts.TokenModuleBzsm));
                        if (buss != null)
                            bus = Path.Combine(TemporaryPath, buss.Value);
                        if (tbhs != null)
                            tbh = Path.Combine(TemporaryPath, tbhs.Value);
                        if (qds != null)
                            qd = Path.Combine(TemporaryPath, qds.Value);
                        if (dys != null)
                            dy = Path.Combine(TemporaryPath, dys.Value);
                        // The explanation file is inserted into the bill into a new PDF under
                        // AppTempCopeDir, with 3 as passed to InsertByWriteToNewFile. This happens
                        // only when both files exist.
                        if (!string.IsNullOrEmpty(dy) && !string.IsNullOrEmpty(qd) && File.Exists(qd) && File.Exists(dy))
                        {
                            if (!Directory.Exists(AppHelper.AppTempCopeDir))
                            {
                                Directory.CreateDirectory(AppHelper.AppTempCopeDir);
                            }
                            billQd = Path.Combine(AppHelper.AppTempCopeDir,
                                Guid.NewGuid() + PmsConsts.ExtPdf);
                            PDFHelper.InsertByWriteToNewFile(new Tuple<string, string>("封面", qd),
                                new Tuple<string, string>(PmsConsts.TokenModuleBzsm, dy), 3, billQd);
                        }
                        // Fixed order after the other nodes: business file, bid letter, then the
                        // bill. Parts whose file is missing are left out.
                        if (File.Exists(bus))
                            files.Add(new FileListWhithMark() { FilePath = bus, MarkName = "商务标"});
                        if (File.Exists(tbh))
                            files.Add(new FileListWhithMark() { FilePath = tbh, MarkName = "投标函" });
                        // The bill with the inserted explanation is used when it was built;
                        // otherwise the plain bill is used.
                        if (File.Exists(billQd))
                        {
                            files.Add(new FileListWhithMark() { FilePath = billQd, MarkName = "已标价工程量清单"});
                        }
                        else if (File.Exists(qd))
                            files.Add(new FileListWhithMark() { FilePath = qd, MarkName = "清单"});
                    }
                    // The merged file gets a GUID name, so each run adds a new file to BuildPath
                    // instead of overwriting an older one.
                    var pdfResult = Path.Combine(BuildPath, Guid.NewGuid() + PmsConsts.ExtPdf);
                    // A failed business merge stops the whole build. Init then sets InitScess to
                    // false.
                    if (!PDFHelper.MergePdfFilesWithOwnBookMark(files, pdfResult))
                    {
                        BZMessageBoxEx.Error("合并商务标失败！", null);
                        return false;
                    }
                    TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(new Attachment
                    {
                        FileType = "",
                        Relation = "",
                        Token = PmsConsts.BusToken,
                        Value = Path.GetFileName(pdfResult),
                        DisplayName = PmsConsts.TbAttachmentDisplayName
                    });
                    //将预算清单拷贝到buildpath下
                    var ybjpath = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                        .Find(a => a.Token.Equals(PmsConsts.AttachmentTokenQdpmYbj));
                    // The priced bill is copied as a separate attachment next to the merged
                    // business PDF, keeping its original file name.
                    if (ybjpath != null)
                    {
                        File.Copy(Path.Combine(TemporaryPath, ybjpath.Value), Path.Combine(BuildPath, ybjpath.Value),
                            true);
                        TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(new Attachment
                        {
                            FileType = ybjpath.FileType,
                            Relation = ybjpath.Relation,
                            Token = ybjpath.Token,
                            Value = ybjpath.Value,
                            DisplayName = ybjpath.DisplayName
                        });
                    }
                }
                else if (fileDirectory.Token.Equals(PmsConsts.TecToken)) //合并技术标
                {
                    // A tech directory with no child nodes is copied as it is, like the other
                    // directories.
                    if (fileDirectory.NodesList[0].NodeList.Count < 1)
                    {
                        var attachment = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                       .Find(a => a.Token.Equals(fileDirectory.Token));
                        if (attachment == null)
                        {
                            BZMessageBoxEx.Error("未找到" + fileDirectory.Token + "对应的文件");
                            return false;
                        }
                        File.Copy(Path.Combine(TemporaryPath, attachment.Value), Path.Combine(BuildPath, attachment.Value),
                            true);
                        TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(new Attachment
                        {
                            FileType = attachment.FileType,
                            Relation = attachment.Relation,
                            Token = attachment.Token,
                            Value = attachment.Value,
                            DisplayName = attachment.DisplayName
                        });
                    }
                    else
                    {
                        //目录下有东西 就合并
                        var files = new List<FileListWhithMark>();
                        // Merged tech document: each child file's start page in the merged PDF
                        // goes into node.Offset. Example: child files of 3 and 5 pages get offsets
                        // 1 and 4, and pageNum ends at 9. These offsets are copied into the
                        // scoring nodes further down, so skipping a file must also skip its page
                        // count.
                        int pageNum = 1;
                        // bPm lets the first usable node in with any token. Once one file has been
                        // added, only PDF, DOC and bid-letter nodes are taken.
                        var bPm = true;
                        foreach (var node in fileDirectory.NodesList[0].NodeList)
                        {
                            // A node is skipped only when it has none of the three accepted tokens
                            // and a file has already been added.
                            if (!node.Token.Equals(PmsConsts.TokenModulePdf) &&
                                                            !node.Token.Equals(PmsConsts.TokenModuleDoc) &&
                                                            !node.Token.Equals(PmsConsts.TokenModuleTbh) &&
                                                            !bPm)
                                continue;
                            var att = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                                .Find(a => a.Token.Equals(node.Text) || a.Token.Equals(node.Hint));
                            if (att == null)
                                continue;
                            var path = Path.Combine(TemporaryPath, att.Value);
                            // A missing child file is reported, but the merge goes on without it
                            // and its pages are not counted.
                            if (!File.Exists(path))
                            {
                                BZMessageBoxEx.Error("技术标子节点文件不存在！");
                                continue;
                            }
                            node.Offset = pageNum;
                            files.Add(new FileListWhithMark()
                            {
                                FilePath = path,
                                MarkName = node.Text
                            });
                            // Counted after Offset is set, so each offset points at the file's own
                            // first page.
                            pageNum += PDFHelper.GetNumberOfPages(path);
                            bPm = false;
                        }

                        var pdfResult = Path.Combine(BuildPath, Guid.NewGuid() + PmsConsts.ExtPdf);
                        // If the tech merge fails, no message is shown and the tech attachment
                        // keeps any value it already had.
                        if (PDFHelper.MergePdfFilesWithOwnBookMark(files, pdfResult))
                        {
                            // Update in place when an entry exists, so the build list never holds
                            // two tech attachments.
                            var tecAttachment = TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Find(
                                a => a.Token.Equals(PmsConsts.TecToken));
                            if (tecAttachment == null)
                            {
                                TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(
                                    new Attachment
                                    {
                                        Token = PmsConsts.TecToken,
                                        Value = Path.GetFileName(pdfResult),
                                        DisplayName = PmsConsts.TbAttachmentDisplayName
                                    });
                            }
                            else
                            {
                                tecAttachment.Value = Path.GetFileName(pdfResult);
                            }
                        }
                    }

                    // Builds the tech scoring data in the build configuration: a root node for the
                    // merged file, copies of its child nodes, and one scoring item per child.
                    foreach (var fs in TbModuleContext.GetDataContex().BulidConfiguration.FileDirectorys
                                .DirectoryList)
                    {
                        //在技术标添加评分参数以及评分点 评分标准
                        //添加技术标评分参数
                        if (fs.Token.Equals(PmsConsts.TecToken))
                        {
                            // Full marks 6, lowest 0, highest 6. These match the "0-6分"
                            // description given to each scoring item below.
                            List<AddCategoryAdd> addCategoryAddList = new List<AddCategoryAdd>();
                            addCategoryAddList.Add(new AddCategoryAdd
                            {
                                Innertext = "满分",
                                Text = "满分",
                                Key = "point_default",
                                Value = "6",
                                Tokenref = "tec_point_default",
                                Datatype = "integer",
                                DisplayName = "TtbReviewAdd"
                            });
                            addCategoryAddList.Add(new AddCategoryAdd
                            {
                                Innertext = "最低",
                                Text = "最低",
                                Key = "point_low",
                                Value = "0",
                                Tokenref = "tec_point_low",
                                Datatype = "integer",
                                DisplayName = "TtbReviewAdd"
                            });
                            addCategoryAddList.Add(new AddCategoryAdd
                            {
                                Innertext = "最高",
                                Text = "最高",
                                Key = "point_high",
                                Value = "6",
                                Tokenref = "tec_point_high",
                                Datatype = "integer",
                                DisplayName = "TtbReviewAdd"
                            });
                            // One AddCategoryAdds object is shared by every scoring item created
                            // below.
                            AddCategoryAdds AddCategoryAdds = new AddCategoryAdds
                            {
                                Innertext = "技术标得分参数",
                                Methodkey = "50001",
                                Wayref = "mtd_text_scorehlm",
                                Text = "技术标得分参数",
                                AddCategoryAdd = addCategoryAddList
                            };


                            // The tech directory's nodes are rebuilt from scratch, so scoring data
                            // from an earlier pass is not kept.
                            fs.NodesList = new List<Nodes>();

                            Nodes nodesBydirectory = new Nodes();
                            //节点枝干
                            nodesBydirectory.NodeList.Add(new Node
                            {
                                Token = PmsConsts.TokenModulePdf,
                                Text = fs.Text,
                                Hint = PmsConsts.TecToken,
                                Offset = 1,
                                DisplayName = PmsConsts.TbNodeDisplayName
                            });

                            EvaluationPoint evaluationPoint = new EvaluationPoint
                            {
                                Token = PmsConsts.TecToken,
                                Text = "技术标",
                                DisplayName = PmsConsts.TtbEvaluationPointDisplayName
                            };
                            foreach (var NodesList in fileDirectory.NodesList)
                            {
                                Nodes nodes = new Nodes();

                                foreach (var NodeList in NodesList.NodeList)
                                {
                                    // Copied nodes get new GUID tokens. Each scoring item's
                                    // DirectoryToken points at these copies, not at the source
                                    // nodes. Offset carries the page numbers worked out during the
                                    // merge.
                                    nodes.NodeList.Add(new Node
                                    {
                                        Token = Guid.NewGuid().ToString(),
                                        Text = NodeList.Text,
                                        Hint = NodeList.Hint,
                                        Offset = NodeList.Offset,
                                        DisplayName = NodeList.DisplayName
                                    });
                                }
                               //节点枝干添加进去添加标段下得节点
                                nodesBydirectory.NodeList[0].NodesList.Add(nodes);
                                //将节点添加到评分点下的评分标准并添加相关信息

                                EvaluationPointNodes EvaluationPointNodes = new EvaluationPointNodes();
                                foreach (var _Node in nodes.NodeList)
                                {
                                    // One scoring item per child node, linked to it through
                                    // DirectoryToken.
                                    EvaluationPointNode _node = new EvaluationPointNode
                                    {
                                        Token = Guid.NewGuid().ToString(),
                                        Text = _Node.Text,
                                        DirectoryToken = _Node.Token,
                                        Description = "0-6分；缺项可打0分。",
                                        DisplayName = PmsConsts.TtbEvaluationPointNodeDisplayName
                                    };
                                    _node.AddCategorys.AddCategory.MethodKey = "default";
                                    _node.AddCategorys.AddCategory.DisplayName = "TtbReviewAddCategory";
                                    _node.AddCategorys.AddCategory.AddCategoryAdds = AddCategoryAdds;
                                    EvaluationPointNodes.EvaluationPointNodeList.Add(_node);
                                }
                                evaluationPoint.EvaluationPointNodes = EvaluationPointNodes;
                            }
   

                            fs.NodesList.Add(nodesBydirectory);
                            TbModuleContext.GetDataContex().BulidConfiguration.EvaluationPoints.EvaluationPointList.Add(
                                evaluationPoint);
                        }
                    }
                }
                else
                {
                    // Every other directory must have an attachment with the same token. If one is
                    // missing, the whole build stops.
                    var attachment = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList
                        .Find(a => a.Token.Equals(fileDirectory.Token));
                    if (attachment == null)
                    {
                        BZMessageBoxEx.Error("未找到" + fileDirectory.Token + "对应的文件");
                        return false;
                    }
                    File.Copy(Path.Combine(TemporaryPath, attachment.Value), Path.Combine(BuildPath, attachment.Value),
                        true);
                    TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Add(new Attachment
                    {
                        FileType = attachment.FileType,
                        Relation = attachment.Relation,
                        Token = attachment.Token,
                        Value = attachment.Value,
                        DisplayName = attachment.DisplayName
                    });
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the output folder, then fills TreeViewList with each directory's output file and
        /// whether it needs a signature. It also stamps watermarks. If the build fails, InitScess
        /// is set to false and the tree stays empty.
        /// </summary>
        public void Init()
        {
            if (!MergeBus())
            {
                InitScess = false;
            }
            else
            {
                bool iniNeedQz = true;
                // The configuration must contain a NeedqzToken entry. Only the value "1" asks for
                // signatures.
                bool isNeetQz =
                    TbModuleContext.GetDataContex()
                        .Configuration.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.NeedqzToken))
                        .Value.Equals("1");
                // Without the ini file, signatures follow only the configuration, and tech-sealed
                // handling stays off.
                var iniFilePath = AppHelper.AppDir + PmsConsts.ConfigIniFile;
                if (File.Exists(iniFilePath))
                {
                    Ini ini = new Ini(iniFilePath);
                    string itemKey = ini.ReadValue("NeedQZ", "Sign");
                    // NeedQZ=0 in the Sign section turns off the signature requirement for every
                    // file except the tech file.
                    if (itemKey.Equals("0"))
                    {
                        iniNeedQz = false;
                    }
                    //判断技术标是否暗标
                    var tecIsan = TbModuleContext.GetDataContex().Configuration.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.TecsealedToken));
                    if(tecIsan != null)
                    {
                        // isTecan means the tech part is sealed. tecQz is set only for a sealed
                        // tech part and only when tec_sealed=1.
                        isTecan = tecIsan.Value.Equals(PmsConsts.TecTypeAn);
                        if(isTecan)
                        {
                            string strQz = ini.ReadValue("tec_sealed", "Sign");
                            if (strQz.Equals("1"))
                            {
                                tecQz = true;
                            }
                        }
                    }
                }
                foreach (var fileDirectory in TbModuleContext.GetDataContex().BulidConfiguration.FileDirectorys
                    .DirectoryList)
                {
                    var att =
                        TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList.Find(
                            a => a.Token.Equals(fileDirectory.Token));
                    // Directories with no build attachment get no tree entry.
                    if (att == null)
                        continue;
                    var isneedQz = iniNeedQz&& isNeetQz;
                    //技术标选中项为暗标时，不进行检查是否有签章
                    if (att.Token.Equals(PmsConsts.TecToken))
                    {
                        // For the tech file, the global flags are ignored: it needs a signature
                        // exactly when it is not sealed.
                        isneedQz = !isTecan;
                    }
                    TreeViewList.Add(new LeftTreeView
                    {
                        IsNeedQZ = isneedQz,
                        Token = fileDirectory.Token,
                        Name = fileDirectory.Text,
                        FileName = Path.Combine(BuildPath, att.Value)
                    });
                }

                if (TreeViewList.Count > 0)
                {
                    // With no OutwaterToken entry, no file is watermarked.
                    var addOut = TbModuleContext.GetDataContex().Configuration.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.OutwaterToken));
                    if (addOut != null)
                    {
                        string strValue = addOut.Value;
                        foreach (var leftTreeView in TreeViewList)
                        {
                            if (leftTreeView.Token.Equals(PmsConsts.TecToken))
                            {
                                var addTec = TbModuleContext.GetDataContex().Configuration.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.TecsealedToken));
                                // A sealed tech file is never watermarked.
                                if (addTec != null && addTec.Value.Equals(PmsConsts.TecTypeAn))
                                {
                                    continue;
                                }
                            }
                            // Case-insensitive substring match: files whose token appears in the
                            // setting's value are left without a watermark. All others get the
                            // bid's TbGuid.
                            if (!strValue.ToLower().Contains(leftTreeView.Token.ToLower()))
                            {
                                PDFHelper.SetWatermark(leftTreeView.FileName, TbModuleContext.GetDataContex().Configuration.TbGuid);
                            }
                        }
                    }

                    // The first tree entry is the file shown by UpdateModule.
                    FileName = TreeViewList[0].FileName;
                }
            }
        }

        #region 命令以及相关方法

        public ICommand SetSelectedLeftTreeViewItemCommand
        {
            get {return DelegateCommandFactory.Create<object>(param =>OnSetSelectedTreeViewItemCommand(param));}
        }
        /// <summary>
        /// Selecting the node that is already selected does nothing, so the open file is not closed
        /// and opened again.
        /// </summary>
        public void OnSetSelectedTreeViewItemCommand(object obj)
        {
            var previousNode = _selectTreeViewNode;
            _selectTreeViewNode = (LeftTreeView) obj;
            if (previousNode== _selectTreeViewNode)
            {
                return;
            }
            PdfReader?.CloseFile();
            // The sign button is hidden only for a sealed tech file under tec_sealed=1, matching
            // the check that rejects any signature on it.
            if (_selectTreeViewNode.Token.Equals(PmsConsts.TecToken) && tecQz && isTecan)
            {
                PdfReader?.HideSignButton();
            }
            else
            {
                PdfReader?.ShowSignButton();
            }
            // Nodes without a token only close the viewer.
            if (string.IsNullOrEmpty(_selectTreeViewNode.Token))
                return;

            if (File.Exists(_selectTreeViewNode.FileName))
            {
                PdfReader?.OpenFile(_selectTreeViewNode.FileName, "");
            }
            else
            {
                BZMessageBoxEx.Error("未能找到该PDF！！");
            }
        }
        public void UpdateModule()
        {
            PdfReader.OpenFile(FileName, "");
        }
        public void OnButtonOk()
        {
            PdfReader?.CloseFile();
        }
        /// <summary>
        /// Cancel deletes the build folder and FilePath, so a later run starts with a new GUID
        /// build folder.
        /// </summary>
        public void OnButtonCancel()
        {
            if (Directory.Exists(BuildPath))
            {
                AppHelper.DeleteDir(BuildPath);
            }
            if (Directory.Exists(FilePath))
            {
                AppHelper.DeleteDir(FilePath);
            }
            PdfReader?.CloseFile();
        }

     
        #endregion
    }
}
