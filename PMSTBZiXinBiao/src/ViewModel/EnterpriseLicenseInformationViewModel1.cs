/*
 * Fetches the attachment list for one legal-entity node from an enterprise data service and
 * exposes it as a bindable collection whose items carry a check flag. Init loads the list, and
 * BuildFile works on whatever Init loaded; without Init the list is empty. BuildFile downloads
 * each checked attachment on a background task while a modal progress dialog holds the caller. It
 * passes images through an HTML template step and merges the files into one PDF named after the
 * node. Errors are posted to the UI thread, shown and logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using PMSTBZiXinBiao.Data;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using log4net;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using WPF.PMSUI.views;
using PMSTBZiXinBiao.Services;
using WPF.PMSUI.WaitControl;
using Newtonsoft.Json.Converters;
using PMSPDFHelperByITextSharp;

namespace PMSTBZiXinBiao.ViewModel
{
    /// <summary>
    /// EnterpriseLicenseInformationViewModel1.xaml 的视图模型
    /// 法人信息
    /// 业务处理：收集、查阅、其他方式接受
    /// </summary>
    public class EnterpriseLicenseInformationViewModel1 : ViewModelBase
    {
        #region 属性

        //*工具箱节点
        public TreeNode TreeNodeData { get; set; }

        //*访问令牌
        public string AccessToken { get; set; }

        //*标段机构编码
        public string Organno { get; set; }

        //*服务节点属性
        public ServiceNode EnterpriseDataNode { get; set; }

        //进度框
        private static LoadingPage Tip { get; set; }

        //*参数
        private ObservableCollection<FrFj> _treeNodeConfigList = new ObservableCollection<FrFj>();

        //*导出pdf存储地址
        public string TemporaryPath { get; set; }

        //*参与合并文件
        private List<string> _needMergeFile;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treeNode">工具箱节点</param>
        /// <param name="accessToken">访问令牌</param>
        /// <param name="enterpriseDataNode">接口信息节点</param>
        /// <param name="organno">标段机构编码</param>
        /// <param name="temporaryPath"></param>
        public EnterpriseLicenseInformationViewModel1(TreeNode treeNode,string accessToken, ServiceNode enterpriseDataNode,string organno, string temporaryPath)
        {
            // Only stores the arguments; no service call happens until Init.
            TreeNodeData = treeNode;
            AccessToken = accessToken;
            EnterpriseDataNode = enterpriseDataNode;
            Organno = organno;
            TemporaryPath = temporaryPath;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // If no item in the service node carries the OrgId token, Find returns null and
            // reading Value throws.
            string data = HttpPostHelper.GetEnterpriseDataInfo(this.EnterpriseDataNode.Url, this.AccessToken,
            this.EnterpriseDataNode.Items.Find(a => a.Token.Equals("OrgId")).Value, this.TreeNodeData.FileType, Organno);
            var frJbxx = JsonConvert.DeserializeObject<FrJbxx>(data);
            // A reply without a data array leaves the current list unchanged, so the view keeps
            // its old rows.
            if (frJbxx.FrFjs != null)
            {
                // Assigning through the property raises the change notification so the bound list
                // shows the new items.
                TreeNodeConfigList = new ObservableCollection<FrFj>(frJbxx.FrFjs);
            }
        }

        /// <summary>
        /// 法人信息
        /// </summary>
        public ObservableCollection<FrFj> TreeNodeConfigList
        {
            get { return _treeNodeConfigList; }
            set
            {
                this._treeNodeConfigList = value;
                // The notification fires only when the whole collection is replaced; a single
                // item's check change is raised by that item.
                RaisePropertyChanged("TreeNodeConfigList");
            }
        }

        /// <summary>
        /// 生成法人信息pdf
        /// </summary>
        public bool BuildFile()
        {
            if (!Directory.Exists(AppHelper.AppTempCopeDir))
            {
                Directory.CreateDirectory(AppHelper.AppTempCopeDir);
            }

            // The merged PDF is written to a sub-folder of TemporaryPath named by
            // PmsConsts.CreToken, created on demand.
            var ziXinDir = Path.Combine(TemporaryPath, PmsConsts.CreToken);
            if (!Directory.Exists(ziXinDir))
            {
                Directory.CreateDirectory(ziXinDir);
            }
            // The merge list is rebuilt on each call, so files from an earlier build are not
            // merged again.
            _needMergeFile = new List<string>();
            // The dialog is static, so one instance is shared by every instance of this view model
            // and each build replaces it.
            Tip = new LoadingPage(GetActiveWind(), false);
            Tip?.SetProgress(0, "");
            // The task is created unstarted so the fault continuation can be attached before Start
            // runs it.
            var work = new Task<bool>(() => {
                //1.下载附件
                foreach (var item in TreeNodeConfigList)
                {
                    //子节点未选中就不参与生成pdf
                    if (!item.Check)
                    {
                        continue;
                    }
                    // A new GUID per file keeps downloads with the same name from overwriting each
                    // other in the shared temp folder.
                    string newGuid = Guid.NewGuid().ToString();
                    string extName = Path.GetExtension(item.FileName)?.ToLowerInvariant();
                    if (string.IsNullOrEmpty(extName))
                    {
                        // Files with no extension are skipped without a log entry.
                        continue;
                    }
                    // The extension is lower-cased, then matched as a substring of the list, so
                    // ".JPG" passes and ".jpeg" falls through to the log branch.
                    if (".png;.jpg;.pdf;.PDF".Contains(extName))
                    {
                        var localFile = Path.Combine(AppHelper.AppTempCopeDir, newGuid + extName);
                        // The download is saved under the GUID name with the lower-cased
                        // extension, for example a file named Licence.PNG becomes a GUID name
                        // ending in .png.
                        HttpPostHelper.DownloadFile(item.Saveurl, localFile);
                        //图片文件调用html模块
                        if (".png;.jpg".Contains(extName))
                        {
                            // This runs before the existence check, so the check below covers the
                            // file at localFile after the template step.
                            HtmlHelper.HtmlHelper.HtmlTempleteToPdf(TreeNodeData.Text, item.DatasetName, newGuid + extName, localFile);
                        }
                        //下载失败，取消生成工作
                        if (!File.Exists(localFile))
                        {
                            // This code runs on the task thread, so the message is posted to the
                            // UI thread; one missing file aborts the whole build.
                            OutSendErrorMessage("下载[" + item.FileName + "]文件失败！");
                            Tip?.Close();
                            // Closing the dialog lets the modal ShowDialog return so BuildFile can
                            // read the false result.
                            return false;
                        }
                        _needMergeFile.Add(localFile);
                    }
                    else
                    {
                        // Unsupported types are logged and left out of the merge, and the build
                        // goes on with the other files.
                        BundleActivator.log.Error("企业库文件存在非接收格式：" + TreeNodeData.Text + "--" + item.FileName);
                    }
                }

                //2.生成资信标pdf
                var pdfPath = Path.Combine(ziXinDir, TreeNodeData.Text + ".pdf");
                // Files are merged in list order, which follows TreeNodeConfigList order of the
                // checked items.
                //合并pdf
                if (!PDFHelper.MergePdfFilesWithBookMark(_needMergeFile, pdfPath))
                {
                    // A merge failure is reported the same way as a download failure: message,
                    // dialog closed, false returned.
                    OutSendErrorMessage("合并法人信息附件失败！");
                    Tip?.Close();
                    return false;
                }
                // Closing the dialog on success ends the modal wait below.
                Tip?.Close();
                return true;
            });

            // An exception in the work is logged and closes the dialog as a failed build does.
            work.ContinueWith(t => { BundleActivator.log.Error(t.Exception.ToString()); Tip?.Close(); }, TaskContinuationOptions.OnlyOnFaulted);
            work.Start();
            // The modal dialog keeps the dispatcher running, so the background-priority error
            // messages posted by the task can be shown while it waits.
            Tip?.ShowDialog("正在下载法人信息附件,请稍候...");
            // When the task faulted, the short-circuit skips Result, which would rethrow; a false
            // result also lands here, so the user sees this general message after the specific
            // one.
            if (work.IsFaulted || !work.Result)
            {
                BZMessageBoxEx.Error("下载法人信息附件失败！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取当前窗口
        /// </summary>
        /// <returns></returns>
        private static Window GetActiveWind()
        {
            // The as-cast yields null when the workbench object is not a Window.
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        /// <summary>
        /// 输出错误消息
        /// </summary>
        /// <param name="msg"></param>
        private void OutSendErrorMessage(string msg)
        {
            // BeginInvoke at Background priority queues the box and the log entry on the UI thread
            // without blocking the worker that calls it.
            Application.Current.Dispatcher.BeginInvoke((Action)(() => {
                //弹出提示
                BZMessageBoxEx.Error(msg);
                //记录日志
                BundleActivator.log.Error(msg);
            }), System.Windows.Threading.DispatcherPriority.Background);
        }
    }
}
