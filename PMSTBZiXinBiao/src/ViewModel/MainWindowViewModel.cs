/*
 * View model that builds one combined PDF from enterprise data fetched over HTTP and shows it in
 * an embedded PDF reader. Init resolves the output file from the module's attachment list, creates
 * the reader and loads a per-session copy of the tree-node configuration. BuildPdf renews the
 * access token when its validity time has passed. It then runs BuildPdfImpl on a background task
 * while a modal loading page blocks the UI thread. For each checked node, the build downloads
 * files, turns images into PDFs through the HTML helper, and merges them into one node PDF. The
 * node PDFs are then copied or merged into FileName, and the file is registered as an attachment
 * and reopened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Mvvm;
using Newtonsoft.Json;
using PMSCommonApi.PDF;
using PMSPDFHelperByITextSharp;
using PMSPlatFrameWork;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.HtmlHelper;
using PMSTBZiXinBiao.Services;
using PMSTBZiXinBiao.View;

namespace PMSTBZiXinBiao.ViewModel
{
    public class MainWindowViewModel : ViewModelBase, IDisposable
    {
        private IPdfReader PdfReader { get; set; }
        public ITbModuleContext TbModuleContext { get; set; }
        public string TemporaryPath { get; set; }
        public ServiceConfig ServiceConfigData { get; set; }
        public string AccessToken { get; set; }

        private static LoadingPage Tip { get; set; }
        public DateTime TokenValidityTime { get; set; }
        public ServiceNode EnterpriseDataNode { get; set; }
        public string FileName { get; set; }
        private string Hint { get; set; }
        private string _tempTreePath { get; set; }
        public string ZiXinDir { get; set; }

        /// <summary>
        /// Fallback output file name: a fresh GUID plus the PDF extension, used only when no
        /// attachment matches Hint.
        /// </summary>
        private string _value = Guid.NewGuid()+PmsConsts.ExtPdf;
        /// <summary>
        /// Created afresh by each BuildPdfImpl run and filled by it and the DownLoadType methods;
        /// its order follows the tree-node order.
        /// </summary>
        private List<string> _needMergeList;
        public MainWindowViewModel()
        {

        }

        /// <summary>
        /// FindFileName must run first to set FileName and Hint, and TemporaryPath must be set
        /// before InitTreeView builds its path. The reader only opens the file if an earlier build
        /// or attachment already left it on disk.
        /// </summary>
        public void Init()
        {
            FindFileName();
            TemporaryPath = TbModuleContext.GetDataContex().TemporaryPath;
            InitPdfView();
            InitTreeView();
            if (File.Exists(FileName))
            {
                PdfReader.OpenFile(FileName);
            }
        }

        /// <summary>
        /// Searches all attachments and keeps the last one whose Token equals Hint, storing its
        /// Value so SaveData registers the same name. With no context, FileName stays empty.
        /// </summary>
        public void FindFileName()
        {
            FileName = "";
            if (TbModuleContext == null) return;
            string dir = TbModuleContext.GetDataContex().TemporaryPath;
            Hint = TbModuleContext.Hint;
            foreach (var attch in TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList)
            {
                if (attch.Token.Equals(Hint))
                {
                    FileName = Path.Combine(dir, attch.Value);
                    _value = attch.Value;
                }
            }
            // No match found: the output goes under the temporary directory with the GUID name,
            // e.g. "<temp>\<guid>.pdf".
            if (string.IsNullOrEmpty(FileName))
            {
                FileName = Path.Combine(dir, _value);
            }
        }

        /// <summary>
        /// 初始化Pdf编辑器
        /// </summary>
        private void InitPdfView()
        {
            // The reader is created through the platform's module service and is null-checked
            // afterwards, because the result may not be a ContentControl or may not implement
            // IPdfReader.
            PdfView = BundleActivator.GetModuleSvr().CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara, TbModuleContext?.Label, TbModuleContext?.Ref) as ContentControl;
            PdfReader = PdfView as IPdfReader;
            PdfReader?.DisplayToolbar(1);
            PdfReader?.HideSignButton();
        }

        /// <summary>
        /// 初始化树
        /// </summary>
        private void InitTreeView()
        {
          
            // The tree template is copied once per temporary directory; later loads read that
            // copy, which BuildPdf writes back, so node check states persist between builds.
            _tempTreePath = Path.Combine(TemporaryPath, "TreeNode.xml");
            if (!File.Exists(_tempTreePath))
            {
                File.Copy(AppHelper.CreTreeConfigPath, _tempTreePath);
            }
            var treeNode = TreeNodeConfigHelper.LoadTreeNodeConfig(_tempTreePath);
            TreeNodeConfigList = new ObservableCollection<TreeNode>(treeNode.TreeNodes);
        }

        /// <summary>
        /// 初始化服务配置
        /// </summary>
        /// <returns></returns>
        public bool InitServicesConfig()
        {
            // Returns false only when no "AccessToken" service node exists. The node is expected
            // to carry GrantType, OrgId and Secret items. EnterpriseDataNode is stored without a
            // null check here.
            ServiceConfigData = ServiceConfigHelper.LoadTreeNodeConfig(AppHelper.CreServiceConfigPath);
            var access = ServiceConfigData.ServiceNodes.Find(a => a.Token.Equals("AccessToken"));
            EnterpriseDataNode = ServiceConfigData.ServiceNodes.Find(a => a.Token.Equals("EnterpriseData"));
            if (access == null)
            {
                BundleActivator.log.Error("未能找到访问令牌的配置文件!");
                return false;
            }
            AccessToken = HttpPostHelper.GetAccessTokenInfo(access.Url,
                                                            access.Items.Find(a => a.Token.Equals("GrantType")).Value,
                                                            access.Items.Find(a => a.Token.Equals("OrgId")).Value,
                                                            access.Items.Find(a => a.Token.Equals("Secret")).Value);
            // The token is treated as valid for 7140 seconds (1 hour 59 minutes), so a token
            // fetched at 10:00:00 is renewed on the first build or item click after 11:59:00.
            var timeNow = DateTime.Now;
            TokenValidityTime = timeNow.AddSeconds(7140);
            return true;
        }

        public ICommand BuildPdfCommand
        {
            // A new DelegateCommand is created on every read of the property.
            get { return new DelegateCommand<object>(BuildPdf); }
        }
        /// <summary>
        /// TokenValidityTime starts at DateTime.MinValue, so the first call always fetches a token
        /// before building.
        /// </summary>
        public void BuildPdf(object send)
        {
            var timeNow = DateTime.Now;
            if (DateTime.Compare(timeNow, TokenValidityTime) > 0)
            {
                if (InitServicesConfig() == false)
                {
                    BZMessageBoxEx.Error("初始化诚信库服务失败！", null);
                    return;
                }
            }
            Tip = new LoadingPage(GetActiveWind());
            Tip?.SetProgress(0, "");
            // Exceptions from BuildPdfImpl are logged and the loading page is closed here, because
            // otherwise nothing would close the modal dialog the UI thread is blocked on.
            var task = new System.Threading.Tasks.Task<bool>(() =>
            {
                try
                {
                    return BuildPdfImpl();
                }
                catch (Exception ex)
                {
                    BundleActivator.log.Error(ex.ToString());
                    Tip?.Close();
                    return false;
                }
            });
            task.Start();
            // ShowDialog blocks until BuildPdfImpl or the catch block closes Tip, so the steps
            // below run only after the build task has finished.
            Tip?.ShowDialog("正在同步诚信库,请稍候...");
            // Registers the output file as an attachment, reopens it in the reader, then saves the
            // tree nodes, including their check states, back to the session copy.
            SaveData();
            PdfReader.OpenFile(FileName);


            TreeNodeConfig treeNodeConfig = new TreeNodeConfig();
            treeNodeConfig.TreeNodes =new List<TreeNode>(TreeNodeConfigList);
            TreeNodeConfigHelper.SaveTreeNodeConfig(treeNodeConfig, _tempTreePath);
        }

        /// <summary>
        /// Type "1" payloads list files directly. Each accepted file is downloaded to a GUID-named
        /// path in AppTempCopeDir. Files with no extension are skipped silently. The lowercased
        /// extension is matched as a substring of the list, so .png, .jpg and .pdf pass.
        /// </summary>
        private bool DownLoadType1(string jsonString, List<string> needMergeNodeFile, TreeNode node, string nodeFile)
        {
            JsonTypeOne jsonTypeOne = JsonConvert.DeserializeObject<JsonTypeOne>(jsonString);
            foreach (var item in jsonTypeOne.FjFileNodes)
            {
                var fileName = Guid.NewGuid().ToString();
                var extName = Path.GetExtension(item.FileName)?.ToLowerInvariant();
                if (string.IsNullOrEmpty(extName))
                {
                    continue;
                }
                else if (!".png;.jpg;.pdf;.PDF".Contains(extName))
                {
                    BundleActivator.log.Error("企业库文件存在非接收格式：" + node.Text + "--" + item.FileName);
                    continue;
                }
                string filePath = Path.Combine(AppHelper.AppTempCopeDir, fileName + extName);
                HttpPostHelper.DownloadFile(item.Saveurl, filePath);
                // Images are passed to the HTML template helper with their download path before
                // the existence check that follows.
                if (".png;.jpg".Contains(extName))
                {
                    HtmlHelper.HtmlHelper.HtmlTempleteToPdf(node.Text, item.DatasetName, fileName + extName, filePath);
                }
                // A single missing file fails the whole node, and the build then stops.
                if (!File.Exists(filePath))
                {
                    OutSendErrorMessage("下载[" + item.FileName + "]文件失败！");
                    return false;
                }

                needMergeNodeFile.Add(filePath);
            }
            // The node's files are merged with bookmarks into nodeFile; only on success is that
            // file queued for the final merge.
            if (!PDFHelper.MergePdfFilesWithBookMark(needMergeNodeFile, nodeFile))
            {
                OutSendErrorMessage("合并[" + node.Text + "]节点附件失败！");
                return false;
            }
            _needMergeList.Add(nodeFile);
            return true;
        }

        /// <summary>
        /// Called from the build task, so the message box and log call are queued with BeginInvoke
        /// at Background priority on the UI dispatcher. The caller continues without waiting.
        /// </summary>
        private void OutSendErrorMessage(string msg)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                BZMessageBoxEx.Error(msg);
                BundleActivator.log.Error(msg);
            }));
        }
        /// <summary>
        /// Type "2" payloads nest file lists under info groups. As in type "1", an unaccepted
        /// extension is logged and skipped.
        /// </summary>
        private bool DownLoadType2(string jsonString, List<string> needMergeNodeFile, TreeNode node, string nodeFile)
        {
            JsonTypeTwo jsonTypeTwo = JsonConvert.DeserializeObject<JsonTypeTwo>(jsonString);
            foreach (var info in jsonTypeTwo.FjInfoNodes)
            {
                foreach (var item in info.FjFileNodes)
                {
                    var fileName = Guid.NewGuid().ToString();
                    var extName = Path.GetExtension(item.FileName)?.ToLowerInvariant();
                    if (string.IsNullOrEmpty(extName))
                    {
                        continue;
                    }
                    else if (!".png;.jpg;.pdf;.PDF".Contains(extName))
                    {
                        BundleActivator.log.Error("企业库文件存在非接收格式：" + node.Text + "--" + item.FileName);
                        continue;
                    }
                    string filePath = Path.Combine(AppHelper.AppTempCopeDir, fileName + extName);
                    HttpPostHelper.DownloadFile(item.Saveurl, filePath);
                    if (".png;.jpg".Contains(extName))
                    {
                        HtmlHelper.HtmlHelper.HtmlTempleteToPdf(node.Text, item.DatasetName, fileName + extName, filePath);
                    }
                    if (!File.Exists(filePath))
                    {
                        OutSendErrorMessage("下载[" + item.FileName + "]文件失败！");
                        return false;
                    }

                    needMergeNodeFile.Add(filePath);
                }
            }
            if (!PDFHelper.MergePdfFilesWithBookMark(needMergeNodeFile, nodeFile))
            {
                // This message box is marshalled from the build task onto the UI dispatcher.
                OutSendErrorMessage("合并[" + node.Text + "]节点附件失败！");
                return false;
            }
            _needMergeList.Add(nodeFile);
            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData()
        {
            // Adds an attachment only when none with the Hint token exists, so repeated saves do
            // not add duplicates. Only the file name is stored, because FindFileName recombines it
            // with the temporary directory. Hint must already have been set by FindFileName.
            var tag = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(Hint));
            if (tag == null)
            {
                TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Add(new Attachment()
                {
                    FileType = "",
                    Relation = "",
                    Token = TbModuleContext.Hint,
                    Value = Path.GetFileName(FileName),
                    DisplayName = "TtbAttachment"
                });
            }
        }

        private TreeNode _selectedItem;
        public TreeNode SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// 获取可用窗口
        /// </summary>
        /// <returns></returns>
        private static System.Windows.Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as System.Windows.Window;
        }

        /// <summary>
        /// 数量要详细点击每个进行填写
        /// </summary>
        public void SelectItemClick()
        {
            // Does nothing without a selection, and renews the token first, because each dialog
            // receives the current AccessToken.
            if (SelectedItem == null) return;
            var timeNow = DateTime.Now;
            if (DateTime.Compare(timeNow, TokenValidityTime) > 0)
            {
                if (InitServicesConfig() == false)
                {
                    BZMessageBoxEx.Error("初始化诚信库服务失败！", null);
                    return;
                }
            }
            // The node's Token picks one of 14 modal detail dialogs, each owned by the active
            // workbench window and kept off the taskbar; any other token opens nothing.
            switch (SelectedItem.Token)
            {
                case "1":
                    var license = new EnterpriseLicenseInformationView1(SelectedItem, AccessToken, EnterpriseDataNode, "91000000MA00000000", TemporaryPath);
                    license.Owner = GetActiveWind();
                    license.ShowInTaskbar = false;
                    license.ShowDialog();
                    break;
                case "2":
                    var view2 = new EnterpriseQualificationInformationView2(SelectedItem, AccessToken);
                    view2.Owner = GetActiveWind();
                    view2.ShowInTaskbar = false;
                    view2.ShowDialog();
                    break;
                case "3":
                    var view3 = new ProjectLeaderInformationView3(SelectedItem,AccessToken);
                    view3.Owner = GetActiveWind();
                    view3.ShowInTaskbar = false;
                    view3.ShowDialog();
                    break;
                case "4":
                    var view4 = new InformationOfTechnicalDirectorView4(SelectedItem,AccessToken);
                    view4.Owner = GetActiveWind();
                    view4.ShowInTaskbar = false;
                    view4.ShowDialog();
                    break;
                case "5":
                    var view5 = new BiddingPerformanceInformationView5(SelectedItem,AccessToken);
                    view5.Owner = GetActiveWind();
                    view5.ShowInTaskbar = false;
                    view5.ShowDialog();
                    break;
                case "6":
                    var view6 = new BiddingPerformanceInformationView6(SelectedItem, AccessToken);
                    view6.Owner = GetActiveWind();
                    view6.ShowInTaskbar = false;
                    view6.ShowDialog();
                    break;
                case "7":
                    var view7 = new CreditEvaluationInformationView7(SelectedItem, AccessToken);
                    view7.Owner = GetActiveWind();
                    view7.ShowInTaskbar = false;
                    view7.ShowDialog();
                    break;
                case "8":
                    var view8 = new EnterpriseAwardInformationView8(SelectedItem, AccessToken);
                    view8.Owner = GetActiveWind();
                    view8.ShowInTaskbar = false;
                    view8.ShowDialog();
                    break;
                case "9":
                    var view9 = new PersonnelAwardInformationView9(SelectedItem, AccessToken);
                    view9.Owner = GetActiveWind();
                    view9.ShowInTaskbar = false;
                    view9.ShowDialog();
                    break;
                case "10":
                    var view10 = new EnterpriseCertificateInformationView10(SelectedItem, AccessToken);
                    view10.Owner = GetActiveWind();
                    view10.ShowInTaskbar = false;
                    view10.ShowDialog();
                    break;
                case "11":
                    var view11 = new EnterpriseFinancialInformationView11(SelectedItem, AccessToken);
                    view11.Owner = GetActiveWind();
                    view11.ShowInTaskbar = false;
                    view11.ShowDialog();
                    break;
                case "12":
                    var view12 = new EnterpriseTaxInformationView12(SelectedItem, AccessToken);
                    view12.Owner = GetActiveWind();
                    view12.ShowInTaskbar = false;
                    view12.ShowDialog();
                    break;
                case "13":
                    var view13 = new CorporateSocialSecurityInformationView13(SelectedItem, AccessToken);
                    view13.Owner = GetActiveWind();
                    view13.ShowInTaskbar = false;
                    view13.ShowDialog();
                    break;
                case "14":
                    var view14 = new OtherBiddingMaterialsView14(SelectedItem, AccessToken);
                    view14.Owner = GetActiveWind();
                    view14.ShowInTaskbar = false;
                    view14.ShowDialog();
                    break;
            }
        }

        #region DP属性
        private ObservableCollection<TreeNode> _treeNodeConfigList;
        public ObservableCollection<TreeNode> TreeNodeConfigList
        {
            get { return _treeNodeConfigList; }
            set
            {
                _treeNodeConfigList = value;
                RaisePropertyChanged("TreeNodeConfigList");
            }
        }

        private ContentControl _pdfview;
        public ContentControl PdfView
        {
            get
            {
                return _pdfview;
            }
            set
            {
                _pdfview = null;
                _pdfview = value;
                RaisePropertyChanged("PdfView");
            }
        }


        #endregion

        /// <summary>
        /// Only the reader's file is closed; the reader and tree data are left as they are.
        /// </summary>
        public void Dispose()
        {
            PdfReader?.CloseFile();
        }
        /// <summary>
        /// 同步企业库并生成资信标文件
        /// </summary>
        private bool BuildPdfImpl()
        {
            // Node PDFs are cached in a subdirectory of the temporary path, named after each
            // node's Text.
            ZiXinDir = Path.Combine(TemporaryPath, PmsConsts.CreToken);
            if (!Directory.Exists(ZiXinDir)) Directory.CreateDirectory(ZiXinDir);
            // 生成资信标内容
            _needMergeList = new List<string>();
            foreach (TreeNode node in TreeNodeConfigList)
            {
                // Unchecked nodes are left out of both download and merge.
                if (!node.Check)
                    continue;
                var nodeFile = Path.Combine(ZiXinDir, node.Text + ".pdf");
                // An existing node PDF is reused without a new download, so the cached file must
                // be deleted for its data to be refetched.
                if (File.Exists(nodeFile))
                {
                    _needMergeList.Add(nodeFile);
                    continue;
                }

                // Requests this node's data for its FileType with the current token and the OrgId
                // item of the enterprise service node.
                var result = HttpPostHelper.GetEnterpriseDataInfo(EnterpriseDataNode.Url, AccessToken, EnterpriseDataNode.Items.Find(a => a.Token.Equals("OrgId")).Value, node.FileType, "91000000MA00000000");
                List<string> needMergeNodeFile = new List<string>();
                // Only Type "1" and "2" are handled; a node of any other type adds nothing and the
                // loop moves on.
                switch (node.Type)
                {
                    case "1":
                        if (DownLoadType1(result, needMergeNodeFile, node, nodeFile))
                        {
                            continue;
                        }
                        Tip?.Close();
                        return false;
                    case "2":
                        if (DownLoadType2(result, needMergeNodeFile, node, nodeFile))
                        {
                            continue;
                        }
                        Tip?.Close();
                        return false;
                }
            }
            // Zero node PDFs leaves FileName untouched, one is copied over FileName, and two or
            // more are merged with bookmarks; for example, three checked nodes give a three-part
            // bookmarked PDF.
            switch (_needMergeList.Count)
            {
                case 0:
                    break;
                case 1:
                    File.Copy(_needMergeList[0], FileName, true);
                    break;
                default:
                    if (!PDFHelper.MergePdfFilesWithBookMark(_needMergeList, FileName))
                    {
                        OutSendErrorMessage("合并资信标企业库附件失败！");
                        Tip?.Close();
                        return false;
                    }
                    break;
            }
            // Every return path closes the loading page, which releases the ShowDialog call in
            // BuildPdf.
            Tip?.Close();
            return true;
        }
    }
}
