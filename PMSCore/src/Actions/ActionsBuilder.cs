/*
 * Implements the commands behind the bid editor's toolbar buttons, and the callbacks that enable
 * or disable each button depending on the active view. New and Open each build a tender data
 * context through services taken from BundleActivator.BundleContext. They then create a "main"
 * workbench window and let a console builder bind the two. The project's temporary directory is
 * kept in BundleActivator.PrjTemporaryDir, which Extract and several update callbacks read later.
 * Save writes tool, IP and hardware entries into the bid summary before persisting, so any step
 * that fails stops the save. Build validates, saves, asks for an output path kept in
 * BundleActivator.CreateDir, and opens a signature window whose Closed handler releases and
 * reopens the bid file; BuidAllActions must run before any of this is reachable.
 */
using log4net;
using PMSCommonApi.PDF;
using PMSCommonApi.System;
using PMSFramework.Service;
using PMSFramework.Utils;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using PMZip;
using Newtonsoft.Json;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using ServiceContract.drarolia.zb.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using WPF.PMSUI.views;
using DevExpress.Mvvm;
using System.Timers;
using PMSCore.Data;
using PMSCore.View;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace PMSCore.Actions
{
    /// <summary>
    /// Holds only static members. All state it shares between commands lives in static members of
    /// BundleActivator, AppHelper and PmsConsts, so commands depend on each other through those
    /// values and not through instance fields.
    /// </summary>
    class ActionsBuilder
    {
        /// <summary>
        /// Logger named after this class. Many methods log through BundleActivator.Log instead, so
        /// messages from this class can appear under either logger.
        /// </summary>
        static ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 新建项目
        /// <summary>
        /// Runs the new-project wizard. When the user confirms, it rejects tender files newer than
        /// the tool, loads the unpacked tender into a tender context and derives a bid context at
        /// the chosen destination. Finally it binds that context to a new "main" workbench window.
        /// </summary>
        private static void NewProject()
        {
            CreatPdfModel();
            // The template service is fetched only as a gate: if it cannot be obtained, an error
            // is shown and the wizard never opens.
            var serviceReference = BundleActivator.BundleContext.GetServiceReference<ITemplateService>();
            var templateSvr = BundleActivator.BundleContext.GetService<ITemplateService>(serviceReference);
            if (templateSvr == null)
            {
                ErrorWrap.Log(Log, null, "templateSvr is null");
                BZMessageBoxEx.Error("获取模板服务失败", null);
                return;
            }
            // The wizard is 900 by 500. It is treated as a Window only to hide it from the
            // taskbar; a wizard that is not a Window is still used.
            IWizard wizard = WizardFactory.GetInstance().CreateWizard("新建投标文件", 900, 500);
            Window wind = wizard as Window;
            if (wind!=null)
            {
                wind.ShowInTaskbar = false;
                SetWindowSize();
            }

            try
            {
                // If the module service is missing, part is null and the wizard receives a null
                // view.
                IPlatformModuleService guiSvr = BundleActivator.GetModuleSvr();
                IModulePart part = guiSvr?.CreateModule(null, "NewTbWizard", "NewTbWizard", "NewTbWizard", "");
                wizard.AddWizardView("NewTbWizard", "选择招标文件创建项目，保存到默认路径", "NewTbWizard", "新建投标项目", part as IWizardView);
                // The project is created only when Execute returns true; otherwise the workbench
                // is left unchanged.
                if (wizard.Execute())
                {
                    // If the part does not implement INewTbPrj, both paths stay null and the path
                    // handling below throws into the catch block.
                    var view = part as INewTbPrj;
                    var zbFilePath = view?.UnzipDirectory;
                    var destfile = view?.DestFileName;

                    //判断招标文件版本是否高于客户端
                    Ini toolini = new Ini(AppHelper.AppversionPath);
                    // The tool's format version is read from its version ini and split on dots;
                    // the comparison below expects at least three numeric parts.
                    var toolVersion = toolini.ReadValue("version", "tfileformat");
                    string[] toolVs = toolVersion.Split('.');

                    // The tender's version file sits inside the directory the tender file was
                    // unpacked to.
                    string versionFile = Path.Combine(zbFilePath, AppHelper.Version);
                    Ini zbini = new Ini(versionFile);
                    var zbVersion = zbini.ReadValue("version", "tfileformat");
                    // A tender with no format version skips the check and is accepted.
                    if (!string.IsNullOrEmpty(zbVersion))
                    {
                        string[] zbvs = zbVersion.Split('.');
                        // Compares major, then minor, then build. With tool 2.3.5, tender 2.4.0
                        // gives major 0 and minor above 0, so it is rejected. Tender 2.3.5 is
                        // equal and accepted, and 2.3.4 is older and accepted. Non-numeric parts
                        // make Convert throw, and the outer catch logs it.
                        int majorCompare = Convert.ToInt32(zbvs[0]).CompareTo(Convert.ToInt32(toolVs[0]));
                        int minorCompare = Convert.ToInt32(zbvs[1]).CompareTo(Convert.ToInt32(toolVs[1]));
                        int buildCompare = Convert.ToInt32(zbvs[2]).CompareTo(Convert.ToInt32(toolVs[2]));
                        if (majorCompare > 0 || (majorCompare == 0 && (minorCompare > 0 || (minorCompare == 0 && buildCompare > 0))))
                        {
                            BZMessageBoxEx.Error("招标文件版本高于工具版本", GetActiveWind());
                            // The unpacked tender directory is deleted, so a rejected tender
                            // leaves no temporary files behind.
                            AppHelper.DeleteDir(zbFilePath);
                            return;
                        }


                    }


                    /*--------- 加载招标文件-----------*/
                    IServiceReference svr = BundleActivator.BundleContext.GetServiceReference<IZbDataContextBuilder>();
                    var builder = BundleActivator.BundleContext.GetService<IZbDataContextBuilder>(svr);
                    // The tender context's review flow text is sent over Messenger, so the status
                    // bar shows the evaluation method.
                    var dataContext = builder.CreateDataContext(zbFilePath);
                    Messenger.Default.Send(new DefaultStatusBarClass { EvaluationMethod = dataContext.ReviewConig.ReviewFlow.Text });
                    /*--------- 根据招标文件创建投标文件-----------*/

                    IServiceReference tbsvr = BundleActivator.BundleContext.GetServiceReference<ITbDataContextBuilder>();
                    var tbbuilder = BundleActivator.BundleContext.GetService<ITbDataContextBuilder>(tbsvr);
                    // The bid context is built from the tender context and written to the
                    // destination file. Its temporary path becomes the shared PrjTemporaryDir that
                    // later commands read attachments from.
                    var tbDataContext = tbbuilder.CreateDataContext(dataContext, destfile);
                    BundleActivator.PrjTemporaryDir = tbDataContext.TemporaryPath;
                    /*--------- 控制器和视图页面创建绑定-----------*/
                    IMainPlatForm platFormSvr = PlatFormHelper.GetPlatFormSvr(BundleActivator.BundleContext);
                    IWorkBench workBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
                    // The "main" token is what the button update callbacks compare ViewToken
                    // against when deciding whether a project is open.
                    IWorkBenchWindow window = platFormSvr.CreateWorkBenchWindow(workBench, "main", "");
                    IServiceReference refService = BundleActivator.BundleContext.GetServiceReference<ITbConsleBuilder>();
                    var consoleBuilder = BundleActivator.BundleContext.GetService<ITbConsleBuilder>(refService);
                    // If the window is not an ITbConsole, the builder receives null.
                    consoleBuilder.Build(window as ITbConsole, tbDataContext);

                    // The window is activated first, then a console refreshes its active view.
                    window.WorkBenchWindowActive = true;
                    if (window is ITbConsole)
                    {
                        (window as ITbConsole).UpdateActiveView();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the wizard or in project creation is only logged; the user gets
                // no message.
                ErrorWrap.Log(BundleActivator.Log, ex, "新建工程错误!");
            }
        }

        public static void SetWindowSize()
        {
        }
        #endregion

        /// <summary>
        /// Loads an existing bid or project file into a new "main" window, in the same steps
        /// NewProject uses after its wizard. It then records the file in the history of every
        /// window that keeps one.
        /// </summary>
        private static void OpenFile(string file)
        {

            Log.Info("START...");
            IServiceReference svr = BundleActivator.BundleContext.GetServiceReference<ITbDataContextBuilder>();
            var builder = BundleActivator.BundleContext.GetService<ITbDataContextBuilder>(svr);

            // The empty first argument means no unpacked tender directory; the context is built
            // from the file alone. A null result means the file could not be opened.
            var tbDataContext = builder.CreateDataContext("", file);

            if(tbDataContext == null)
            {
                BZMessageBoxEx.Info("打开投标文件失败，请检查文件版本、类型或CA驱动后再试!", null);
                return;
            }

            BundleActivator.PrjTemporaryDir = tbDataContext.TemporaryPath;

            //非正式投标文件缓存招标文件中评分配置中评标办法
            string reviewConfigXml = Path.Combine(tbDataContext.TemporaryPath, PmsConsts.ReviewConfigurationXml);
            // If the review configuration is missing or does not deserialize, the status bar keeps
            // its previous evaluation method.
            if (File.Exists(reviewConfigXml))
            {
                ZbReviewConfiguration reviewConfig = XmlSerializerHelper.XmlDeserializeFromFile<ZbReviewConfiguration>(reviewConfigXml, Encoding.UTF8, true);
                if (reviewConfig != null)
                {
                    Messenger.Default.Send(new DefaultStatusBarClass { EvaluationMethod = reviewConfig.ReviewFlow.Text });
                }
            }

            IMainPlatForm platFormSvr = PlatFormHelper.GetPlatFormSvr(BundleActivator.BundleContext);
            IWorkBench workBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            IWorkBenchWindow window = platFormSvr.CreateWorkBenchWindow(workBench, "main", "");
            IServiceReference refService = BundleActivator.BundleContext.GetServiceReference<ITbConsleBuilder>();
            var consoleBuilder = BundleActivator.BundleContext.GetService<ITbConsleBuilder>(refService);
            consoleBuilder.Build(window as ITbConsole, tbDataContext);

            window.WorkBenchWindowActive = true;
            if (window is ITbConsole)
            {
                (window as ITbConsole).UpdateActiveView();
            }
            // Walks from the summary title with SummaryTitleToken, through its first item list, to
            // the item with TokenZbPrjZbr. A missing title or item gives null, which is passed on
            // to the history.
            var zbrName = tbDataContext?.Configuration?.Summarys?.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.SummaryTitleToken))?.SummaryItemList[0]?.SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenZbPrjZbr))?.Value;
            // The last argument is always empty in this class.
            UpdateProjectHistory(file, tbDataContext.ProjectName, zbrName, "");
            
        }

        /// <summary>
        /// Public entry for opening a given path. Path.GetExtension returns null only for a null
        /// path, so only null stops here; a path without an extension still goes to OpenFile.
        /// </summary>
        public static void OpenProjectByFile(string file)
        {
            CreatPdfModel();
            var ext = Path.GetExtension(file);
            if (ext == null)
            {
                return;
            }
            OpenFile(file);
            // Button states are refreshed after loading, so Save, Build and the other project
            // commands match the newly opened file's type.
            BarStatusHelper.UpdateBarButtonsStatus();
        }

        private static void OpenProject()
        {
            // Only one project may be open: if a main window already exists, the user is told to
            // close it first.
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind != null)
            {
                BZMessageBoxEx.Info("已有工程被打开!请先关闭后再试!", null);
                return;
            }
            // The dialog starts in the user's project directory and offers the four bid and
            // project file extensions as one filter.
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                InitialDirectory = AppHelper.AppMyProjectDir,
                Title = "请选择打开文件",
                Filter = "投标项目(*.投标项目(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;)|*.投标项目(非正式投标文件);*.投标文件;*.已加密投标文件;*.未加密投标文件;",
                FilterIndex = 0,
            };
            if (System.Windows.Forms.DialogResult.OK == openFileDialog.ShowDialog())
            {
                OpenProjectByFile(openFileDialog.FileName);
            }
        }

        #region  关闭时询问是否保存方法
        /// <summary>
        /// 关闭时询问是否保存方法
        /// </summary>
        private static void CloseProject()
        {
            // A project file (BidFileType.File) asks whether to save; other types close with no
            // prompt. The window is then disposed and destroyed even if the save was declined or
            // failed.
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind != null)
            {
                ITbConsole ditor = wind as ITbConsole;
                if (ditor != null)
                {
                    switch (ditor.TbDataContext.BidFileType)
                    {
                        case BidFileType.File:
                            if (BZMessageBoxEx.Question("是否保存项目？", null))
                            {
                                SaveProject();
                            }
                            break;
                        default:
                            break;
                    }
                }

                (wind as IDisposable)?.Dispose();
                // Disposing comes before DestroyWorkBenchWindow so the window releases its
                // resources while it is still registered.
                PlatFormHelper.GetPlatFormSvr(BundleActivator.BundleContext).DestroyWorkBenchWindow(wind);
            }

        }
        #endregion

        /// <summary>
        /// 关闭不询问是否保存方法
        /// </summary>
        private static void CloseProjectDontShow()
        {
            // Same as CloseProject, but a project file is saved without asking and the result of
            // Save is ignored. It is used after a bid file has been released.
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if(wind != null)
            {
                var ditor = wind as ITbConsole;
                if (ditor != null)
                {
                    switch(ditor.TbDataContext.BidFileType)
                    {
                        case BidFileType.File:
                            Save();
                            break;
                    }
                }

                (wind as IDisposable)?.Dispose();
                PlatFormHelper.GetPlatFormSvr(BundleActivator.BundleContext).DestroyWorkBenchWindow(wind);
            }

        }


        /// <summary>
        /// Asks every workbench window that implements IHistory to record the file. Windows that do
        /// not implement it are skipped, so with none nothing is recorded.
        /// </summary>
        private static void UpdateProjectHistory(string filename,string prjname,string zbr,string bzr)
        {
            var bench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            for (int i = 0; i < bench.GetWorkBenchWindowCount(); i++)
            {
                var history = bench.GetWorkBenchWindow(i) as IHistory;
                if (history == null)
                {
                    continue;
                }
                history.Save(filename, prjname, zbr,bzr);
            }
        }

        private static bool CreatPdfModel()
        {

            return true;
        }

        /// <summary>
        /// Wraps Save with a success or failure message owned by the main window.
        /// </summary>
        private static void SaveProject()
        {
            if (Save() == true)
            {
                BZMessageBoxEx.Info("保存项目成功!", BundleActivator.GetMainWindow());
            }
            else
            {
                BZMessageBoxEx.Error("保存项目失败!", BundleActivator.GetMainWindow());
            }
        }

        /// <summary>
        /// The order matters. Lock numbers are normalised first, then the four summary-stamping
        /// steps run, and any one failing aborts the save. Next, UI edits are copied into the
        /// context, and only then does the builder persist it. Returns false when no main window
        /// exists or persisting fails.
        /// </summary>
        private static bool Save()
        {
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind != null)
            {
                ITbConsole ditor = wind as ITbConsole;
                //获取硬件信息并添加
                #region 硬件添加
                #region
                try
                {
                    // Empty values and the text "null" in any case (for example "NULL") become "",
                    // so the stamped strings never contain a literal null marker.
                    if (string.IsNullOrEmpty(AppHelper.LockNumber) || AppHelper.LockNumber.ToLower().Equals("null"))
                    {
                        AppHelper.LockNumber = "";
                    }
                    if (string.IsNullOrEmpty(AppHelper.TbLockNum) || AppHelper.TbLockNum.ToLower().Equals("null"))
                    {
                        AppHelper.TbLockNum = "";
                    }

                    // If the main window is not a console, ditor is null and AddHardwareInfo
                    // returns false, so the save stops here before the other steps.
                    if (!AddHardwareInfo(ditor))
                    {
                        return false;
                    }
                    if (!AddHardwareInfoJson(ditor))
                    {
                        return false;
                    }
                    if (!AddIpAdress(ditor))
                    {
                        return false;
                    }
                    if (!AddToolCode(ditor))
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    BZMessageBoxEx.Error("硬件信息获取失败！", null);
                    BundleActivator.Log.Error($"硬件信息获取失败：{ex}----InnerException:{ex.InnerException}");
                    return false;
                }
                #endregion
                #endregion

                // UI data must be copied into the context before SaveDataContext, or edits made
                // since the last save would not be written.
                ditor?.SaveUiData(ditor?.TbDataContext);

                IServiceReference svr = BundleActivator.BundleContext.GetServiceReference<ITbDataContextBuilder>();
                var dataContextBuilder = BundleActivator.BundleContext.GetService<ITbDataContextBuilder>(svr);
                if (dataContextBuilder.SaveDataContext(ditor?.TbDataContext))
                {
                    // The history uses the saved path and its file name without extension as the
                    // project name; for example "C:\p\demo.ext" gives "demo".
                    UpdateProjectHistory(ditor?.TbDataContext.SaveProjectName, Path.GetFileNameWithoutExtension(ditor?.TbDataContext.SaveProjectName),
                        ditor?.TbDataContext.Configuration?.Summarys?.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.SummaryTitleToken))?.SummaryItemList[0]?.SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenZbPrjZbr))?.Value, "");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the active workbench as a Window, or null when it is not one. It is used as the
        /// owner of message boxes and as the Messenger recipient.
        /// </summary>
        private static Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        /// <summary>
        /// 记录工具标识码，根据需求添加 add by 2021.6.15
        /// </summary>
        private static bool AddToolCode(ITbConsole console)
        {
            // Existing entries are counted by substring match on the token, while the update
            // branch below looks the entry up by exact token. Text holds the current time in long
            // "F" format and Value holds the tool id.
            var ret = console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Where(a => a.Token.Contains(PmsConsts.TokenToolCode)).ToList();
            var toolIdNumber = AppHelper.SetToolIdNumber(AppHelper.AppDir);
            // An empty tool id shows an error and returns false, which makes Save abort.
            if (!string.IsNullOrEmpty(toolIdNumber))
            {
                // On the first save the tool code entry is added as a hidden, optional string
                // item; later saves overwrite its Value and Text.
                if (ret.Count == 0)
                {
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Add(new ServiceContract.drarolia.SummaryItem()
                    {
                        Text = DateTime.Now.ToString("F"),
                        Token = PmsConsts.TokenToolCode ?? "",
                        Kind = "string",
                        Required = "0",
                        Visible = "0",
                        Value = toolIdNumber ?? "",
                        DisplayName = PmsConsts.TbSummaryItemDisplayName
                    });
                    return true;
                }
                else
                {
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(PmsConsts.TokenToolCode)).Value = AppHelper.SetToolIdNumber(AppHelper.AppDir);
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(PmsConsts.TokenToolCode)).Text = DateTime.Now.ToString("F");
                    return true;
                }
            }
            BZMessageBoxEx.Error("工具标识码获取失败！", null);
            BundleActivator.Log.Error("工具标识码获取失败！");
            return false;
        }

        private static bool AddIpAdress(ITbConsole console)
        {
            // Same pattern as AddToolCode for the machine's IP address: added once, then refreshed
            // with a new IP and time on each later save.
            var ret = console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Where(a => a.Token.Contains(PmsConsts.TokenAdressInfo)).ToList();
            var ip = AppHelper.GetIPAdress();
            // An empty IP address shows an error and returns false, aborting the save.
            if (!string.IsNullOrEmpty(ip))
            {
                if (ret.Count == 0)
                {
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Add(new ServiceContract.drarolia.SummaryItem()
                    {
                        Text = DateTime.Now.ToString("F"),
                        Token = PmsConsts.TokenAdressInfo ?? "",
                        Kind = "string",
                        Required = "0",
                        Visible = "0",
                        Value = ip ?? "",
                        DisplayName = PmsConsts.TbSummaryItemDisplayName
                    });
                    return true;
                }
                else
                {
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(PmsConsts.TokenAdressInfo)).Value = AppHelper.GetIPAdress();
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(PmsConsts.TokenAdressInfo)).Text = DateTime.Now.ToString("F");
                    return true;
                }
            }
            BZMessageBoxEx.Error("IP地址获取失败！", null);
            BundleActivator.Log.Error("IP地址获取失败！");
            return false;
        }

        /// <summary>
        /// Unlike the tool code and IP entries, this adds a new hardware entry on every call, so
        /// each save leaves another record. The token suffix is the count of existing matches plus
        /// one: with two entries present, the new one ends in 3.
        /// </summary>
        private static bool AddHardwareInfo(ITbConsole console)
        {
            if (console != null)
            {
                try
                {
                    var hardwareInfos = console.TbDataContext.Configuration.Summarys.SummaryTitleList
                        .Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0]
                        .SummaryItemList.Where(a => a.Token.Contains(PmsConsts.TokenHardwareInfo)).ToList();
                    var hardware = GetHardWareInfo();
                    // The value is the joined hardware string followed by the bid lock number and
                    // the lock number, each joined by "-". Either lock number may be empty after
                    // Save's normalisation.
                    var allHardWare = hardware + "-" + AppHelper.TbLockNum + "-" +
                                      AppHelper.LockNumber;
                    // The value is cut to its first 255 characters, so a long disk or board id can
                    // push the lock numbers off the end.
                    if (allHardWare.Length > 255)
                    {
                        allHardWare = allHardWare.Substring(0, 255);
                    }

                    console.TbDataContext.Configuration.Summarys.SummaryTitleList
                        .Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Add(
                            new ServiceContract.drarolia.SummaryItem()
                            {
                                Text = DateTime.Now.ToString("F"),
                                Token = $"{PmsConsts.TokenHardwareInfo}{hardwareInfos.Count + 1}",
                                Kind = "string",
                                Required = "0",
                                Visible = "0",
                                Value = allHardWare,
                                DisplayName = PmsConsts.TbSummaryItemDisplayName
                            });
                    return true;
                }
                catch (Exception e)
                {
                    BundleActivator.Log.Error($"写入硬件信息异常-{e}");
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps a single JSON snapshot of the machine. The first entry whose token contains
        /// TokenHardwareInfoJson is removed, then a fresh one is appended, so each save replaces
        /// the snapshot rather than adding to it.
        /// </summary>
        private static bool AddHardwareInfoJson(ITbConsole console)
        {
            if (console != null)
            {
                try
                {

                    var oldHardwareInfo = console.TbDataContext.Configuration.Summarys.SummaryTitleList
                        .Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0]
                        .SummaryItemList.Find(a => a.Token.Contains(PmsConsts.TokenHardwareInfoJson));
                    if (oldHardwareInfo != null)
                    {
                        console.TbDataContext.Configuration.Summarys.SummaryTitleList
                            .Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Remove(oldHardwareInfo);
                    }
                    // The full MAC and IP lists are stored as comma-joined strings next to the
                    // single index-0 values.
                    var macAddressInfoList = GetListRetStr(WmiHelper.GetMacAddressList());
                    var ipAddressInfoList = GetListRetStr(WmiHelper.GetIpAddressList());
                    var toolIdNumber = AppHelper.SetToolIdNumber(AppHelper.AppDir);
                    // Besides index-0 CPU, disk and MAC identifiers, the snapshot holds both lock
                    // numbers and the tool id. The tool id is read again here rather than taken
                    // from AddToolCode.
                    HardWareInfoData hardWareInfo = new HardWareInfoData()
                    {
                        CpuInfo = WmiHelper.GetCpuId(0),
                        Boardsn = WmiHelper.GetBaseBoardSn(),
                        DiskdriveridInfo = WmiHelper.GetDiskDriverId(0),
                        Macaddress = WmiHelper.GetMacAddress(0),
                        MacaddressList = macAddressInfoList,
                        IpAdress = AppHelper.GetIPAdress(),
                        IpAdressList = ipAddressInfoList,
                        LockNumStr = AppHelper.LockNumber,
                        TbLockNumStr = AppHelper.TbLockNum,
                        toolIdNumber = toolIdNumber
                    };
                    // The snapshot is serialized with Json.NET using its default settings, and the
                    // resulting string is stored as the item's Value.
                    var jsonStr = JsonConvert.SerializeObject(hardWareInfo);
                    console.TbDataContext.Configuration.Summarys.SummaryTitleList
                        .Find(a => a.Token.Equals(PmsConsts.FileTbToken)).SummaryItemList[0].SummaryItemList.Add(
                            new ServiceContract.drarolia.SummaryItem()
                            {
                                Text = DateTime.Now.ToString("F"),
                                Token = PmsConsts.TokenHardwareInfoJson,
                                Kind = "string",
                                Required = "0",
                                Visible = "0",
                                Value = jsonStr,
                                DisplayName = PmsConsts.TbSummaryItemDisplayName
                            });




                    return true;
                }
                catch (Exception e)
                {
                    BundleActivator.Log.Error($"写入硬件信息异常-{e}");
                    return false;
                }
            }

            return false;
        }

        private static string GetHardWareInfo()
        {
            var cpuId = WmiHelper.GetCpuId(0);
            var boardSn = WmiHelper.GetBaseBoardSn();
            var diskDriverId = WmiHelper.GetDiskDriverId(0);
            var macAddress = WmiHelper.GetMacAddress(0);
            var ipAdress = AppHelper.GetIPAdress();
            var retStr = ipAdress + "-" + cpuId + "-" + boardSn + "-" + diskDriverId + "-" + macAddress;
            return retStr;
        }

        /// <summary>
        /// Joins the list with commas: ["a","b"] gives "a,b" and an empty list gives "". Leading
        /// empty elements are dropped, because an empty result is replaced rather than appended to:
        /// ["","b"] gives "b", while ["a","","b"] gives "a,,b". A null list makes foreach throw.
        /// </summary>
        public static string GetListRetStr(List<string> getList)
        {
            string retStr = "";
            foreach (var str in getList)
            {
                if (string.IsNullOrEmpty(retStr))
                {
                    retStr = str;
                }
                else
                {
                    retStr = retStr + "," + str;
                }

            }
            return retStr;
        }

        /// <summary>
        /// Closes the active workbench window after the user confirms. When it is not a Window,
        /// nothing is closed.
        /// </summary>
        private static void Quit()
        {
            var wind = GetActiveWind();

            if (BZMessageBoxEx.Question("是否关闭程序?", wind))
            {
                wind?.Close();
            }
        }

        /// <summary>
        /// Produces the released bid file, returning at any failed check. It runs the integrity
        /// check, sets the CA type, confirms the price, checks the CA certificate and collects
        /// signing details. Then it saves, picks the output path and finally opens the signature
        /// window, whose Closed handler does the release.
        /// </summary>
        private static void Build()
        {
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind == null)
            {
                return;
            }
            IntegrityCheckView checkView = new IntegrityCheckView();
            checkView.ShowInTaskbar = false;
            // When the integrity view has something to show, it is shown non-modally on top and
            // the build stops, so the user can fix the listed items first.
            if(checkView.IsShow)
            {
                checkView.Show();
                checkView.Topmost = true;
                return;
            }

            ITbConsole ditor = wind as ITbConsole;
            var jmclass = ditor.TbDataContext.JmClass;
            // Maps the encryption class to PmsConsts.CaType. "PELVIVELZJCA" gives 1, and every
            // other value, including "iPassCAHR", gives 2.
            switch (jmclass)
            {
                case "iPassCAHR":
                    PmsConsts.CaType = 2;
                    break;
                case "PELVIVELZJCA":
                    PmsConsts.CaType = 1;
                    break;
                default:
                    PmsConsts.CaType = 2;
                    break;
            }
            BundleActivator.Log.Info("生成使用的加密类型为：" + PmsConsts.CaType);

            // The bidder name comes from the NodeTokenTb summary's TokenTbr item. It is checked
            // against the CA certificate and used in the default file name.
            var tbr = ditor.TbDataContext?.Configuration?.Summarys?.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb))?.SummaryItemList[0].SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenTbr))?.Value;

            // The price confirmation runs only when the first "bus" directory has a node with
            // TokenModuleTbh; declining it cancels the build.
            var busdir = ditor.TbDataContext?.Configuration?.TbDirectorys.DirectoryList.FirstOrDefault(nodetoken => nodetoken.Token.Equals("bus"))?.NodesList[0].NodeList.FirstOrDefault(bustbhtoken => bustbhtoken.Token.Equals(PmsConsts.TokenModuleTbh));
            if (busdir != null)
            {
                var tbhtokens = ditor.TbDataContext?.Configuration?.Summarys?.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb))?.SummaryItemList[0].SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenTbzj)).Value;
                if(!BZMessageBoxEx.Question("项目信息中的投标报价为：" + tbhtokens + ",请确认与投标函中的投标报价是否一致！", null))
                {
                    return;
                }
            }

            IServiceReference caServiceReference = BundleActivator.BundleContext.GetServiceReference<ICaServiceFactory>();
            var caServiceFactory = BundleActivator.BundleContext.GetService<ICaServiceFactory>(caServiceReference);
            // The CA service is chosen by the encryption class. A null service stops the build
            // with an error.
            var caService = caServiceFactory.CreateCaService(jmclass);

            if (caService == null)
            {
                BundleActivator.Log.Error("获取CA服务失败!");
                BZMessageBoxEx.Error("获取CA服务失败!", null);
                return;
            }

            // Only these encryption classes require a selected certificate whose subject equals
            // the bidder name; all others go straight to the signing details.
            bool isPmca = jmclass.Equals("PMCA") || jmclass.Equals("CAHelper") || jmclass.Equals("CAHelper");
            if (isPmca)
            {
                if (!caService.Init() || caService.SelectCaCert() == false)
                {
                    BundleActivator.Log.Error("未找到CA锁!");
                    BZMessageBoxEx.Error(caService.GetLastErrorText(), null);
                    return;
                }

                string caSubject = caService.GetCertificateName();
                // The match is an exact string comparison, so any difference in the company name
                // stops the build.
                if (!caSubject.Equals(tbr))
                {
                    BundleActivator.Log.Error($"CA锁中投标单位名称[{caSubject}]与项目信息中投标单位名称[{tbr}]不一致");
                    BZMessageBoxEx.Error($"CA锁中投标单位名称[{caSubject}]与项目信息中投标单位名称[{tbr}]不一致!", null);
                    return;
                }
            }

            var signView = new SingInformationView(ditor?.TbDataContext);
            // The signing details dialog is shown only when the bid has signing information to
            // fill in.
            if(signView.HasSingInformation)
            {
                signView.ShowDialog();
            }

            // The result of Save is not checked here. UI data is copied into the context again
            // afterwards.
            Save();
            ditor?.SaveUiData(ditor?.TbDataContext);
            IServiceReference svr = BundleActivator.BundleContext.GetServiceReference<ITbDataContextBuilder>();
            var dataContextBuilder = BundleActivator.BundleContext.GetService<ITbDataContextBuilder>(svr);

            var fileFilter = "投标文件(*.已加密投标文件;)|*.已加密投标文件;";
            var version = ditor.TbDataContext.TemporaryPath + "\\version.ini";
            // The extension can be overridden from the project's version.ini SaveExt value: a
            // value of ".abc" gives the filter "投标文件(*.abc;)|*.abc;". A read error is logged and
            // the default filter kept.
            if (File.Exists(version))
            {
                Ini fileVersionText = new Ini(version);
                try
                {
                    var fileExt = fileVersionText.ReadValue("SaveExt", "TBFile");
                    if (!string.IsNullOrEmpty(fileExt))
                    {
                        fileFilter = "投标文件(*" + fileExt + ";)|*" + fileExt + ";";
                    }
                }
                catch (Exception e)
                {
                    BundleActivator.Log.Error(Log, e);
                }
            }

            var fileName = "";
            if (ditor != null)
            {
                // The first group of a new upper-case GUID, eight hex digits such as "3F2504E0",
                // becomes TbGuid on every build. The default name is then the bidder name followed
                // by that id in parentheses.
                var guid = Guid.NewGuid().ToString().ToUpper();
                var guidStr = guid.Split('-');
                if (!string.IsNullOrEmpty(guidStr[0]))
                {
                    ditor.TbDataContext.Configuration.TbGuid = guidStr[0];
                }
                fileName = ditor.TbDataContext.Configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb)).SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(PmsConsts.TokenTbr)).Value + "(" + ditor.TbDataContext.Configuration.TbGuid + ")";
            }

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog
            {
                Filter = fileFilter,
                FileName = fileName,
            };
            var dlgRet = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, so both cancel and null end the build here.
            if (dlgRet != true)
                return;

            // The chosen path is kept in a shared static because the release happens later, in the
            // Closed handler.
            BundleActivator.CreateDir = dlg.FileName;

            Window win = new Window { WindowStartupLocation = WindowStartupLocation.CenterScreen };
            // The handler is attached before the window is shown, so closing the signature window
            // always reaches it.
            win.Closed += Signaturecindow_Closed;

            IPlatformModuleService guiSvr = BundleActivator.GetModuleSvr();

            // The signature module fills the window and is given a module context whose subject
            // and four init arguments are all SignatureModel.
            IModulePart part = guiSvr?.CreateModule(null, PmsConsts.SignatureModel, PmsConsts.SignatureModel, PmsConsts.SignatureModel, "");
            win.Content = part;
            win.Title = "签章页面";
            TbModuleContext moduleContext = new TbModuleContext
            {
                SubjectRef = PmsConsts.SignatureModel
            };
            moduleContext.Init(PmsConsts.SignatureModel, PmsConsts.SignatureModel, PmsConsts.SignatureModel, PmsConsts.SignatureModel);
            (part as ITbModule)?.Init(moduleContext);

            // When the signature component is not initialised, no window is shown and no release
            // happens, although the bid was already saved above.
            if (AppHelper.SignatureIsInit)
            {
                win.ShowDialog();
            } 
        }

        /// <summary>
        /// Second half of Build. It acts only when the closed window's title equals
        /// PmsConsts.SignDefine; closing with any other title does nothing. On a successful save it
        /// releases the bid to CreateDir, closes the project and reopens the released file.
        /// </summary>
        private static void Signaturecindow_Closed(object sender, EventArgs e)
        {
            Window win = sender as Window;
            if (PmsConsts.SignDefine.Equals(win?.Title))
            {
                // Saving again stamps the summary again; in particular, another hardware entry is
                // appended before release.
                if (Save())
                {
                    IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
                    if (wind != null)
                    {
                        ITbConsole ditor = wind as ITbConsole;
                        ditor?.SaveUiData(ditor?.TbDataContext);
                        IServiceReference svr = BundleActivator.BundleContext.GetServiceReference<ITbDataContextBuilder>();
                        var dataContextBuilder = BundleActivator.BundleContext.GetService<ITbDataContextBuilder>(svr);

                        // ReleaseBidFile writes the bid to the path chosen in Build.
                        if (dataContextBuilder.ReleaseBidFile(ditor?.TbDataContext, BundleActivator.CreateDir))
                        {
                            BZMessageBoxEx.Info("生成成功", GetActiveWind());
                            var filename = ditor?.TbDataContext.FileName;
                            // The project is closed, with a silent save for project files, before
                            // the released file is opened in a new window.
                            CloseProjectDontShow();
                            //open created file
                            var createFile = "";
                            try
                            {
                                // The file to reopen is the path chosen in the save dialog, where
                                // the bid was released. If no such file
                                // exists, it is not opened, but history is still updated.
                                createFile = BundleActivator.CreateDir;
                                if (File.Exists(createFile))
                                {
                                    OpenFile(createFile);
                                }
                            }
                            catch (Exception exception)
                            {

                                BundleActivator.Log.Error(exception);
                                BZMessageBoxEx.Error("打开[" + createFile + "]失败！！", null);
                            }

                            // History values come from the context captured before closing, so the
                            // project name and tender party are those of the closed project.
                            UpdateProjectHistory(createFile, ditor?.TbDataContext.ProjectName,
                                ditor?.TbDataContext.Configuration?.Summarys?.SummaryTitleList?.Find(b => b.Token.Equals(PmsConsts.SummaryTitleToken))
                                    ?.SummaryItemList[0]?.SummaryItemList?.Find(b => b.Token.Equals(PmsConsts.TokenZbPrjZbr))?.Value, "");
                        }
                        else
                        {
                            // A failed release deletes whatever file exists at the chosen path, so
                            // no partial output is left behind.
                            if (File.Exists(BundleActivator.CreateDir))
                            {
                                File.Delete(BundleActivator.CreateDir);
                            }
                            BZMessageBoxEx.Info("生成失败", GetActiveWind());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same integrity check as Build. When it has something to show, it is shown on
        /// top; otherwise the user is told the check passed.
        /// </summary>
        private static void Check()
        {
            IntegrityCheckView checkView = new IntegrityCheckView();
            checkView.ShowInTaskbar = false;
            if (checkView.IsShow)
            {
                checkView.Show();
                checkView.Topmost = true;
            }
            else
            {
                BZMessageBoxEx.Info("检查通过！！", null);
            }
        }

        /// <summary>
        /// Copies the bill-of-quantities attachment into a folder the user picks. The dialog result
        /// is not checked; a cancelled dialog gives an empty path and nothing happens.
        /// </summary>
        private static void ExtractQd()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.ShowDialog();
            string folderName = dialog.SelectedPath;
            if (folderName != string.Empty && System.IO.Directory.Exists(folderName))
            {
                IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
                if (wind != null)
                {
                    ITbConsole ditor = wind as ITbConsole;
                    if (ditor != null)
                    {
                        // Only the first attachment whose token matches either token is copied,
                        // overwriting any file of the same name, and then the method returns. If
                        // none matches, the user gets a failure message.
                        foreach (var attachment in ditor.TbDataContext.Configuration.Attachments.AttachmentList)
                        {
                            if (attachment.Token.Equals(PmsConsts.AttachmentTokenQdXml) || attachment.Token.Equals(PmsConsts.TokenSszb))
                            {
                                File.Copy(Path.Combine(BundleActivator.PrjTemporaryDir, attachment.Value), Path.Combine(folderName, attachment.Value), true);
                                BZMessageBoxEx.Info("导出成功！！", null);
                                return;
                            }
                        }
                        BZMessageBoxEx.Error("导出失败！！", null);
                    }
                }
            }
        }

        //add by 2021.04.27
        private static void Browse()//浏览招标pdf
        {
            // Opens the tender PDF viewer as a modal dialog, hidden from the taskbar.
            BrowseZbPdf browse = new BrowseZbPdf();
            browse.ShowInTaskbar = false;
            browse.ShowDialog();
        }

        //add by 2021.05.27
        private static void Print()
        {
            // Opens the PDF print module in a maximised modal window. Nothing happens unless the
            // main window is a console.
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind != null)
            {
                ITbConsole ditor = wind as ITbConsole;
                if (ditor != null)
                {
                    var printwindow = new Window();
                    printwindow.Title = "打印";
                    printwindow.ShowInTaskbar = false;
                    printwindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    printwindow.WindowState = System.Windows.WindowState.Maximized;

                    IPlatformModuleService guiSvr = BundleActivator.GetModuleSvr();
                    IModulePart part = guiSvr?.CreateModule(null, PmsConsts.PdfPrintModel, PmsConsts.PdfPrintModel, PmsConsts.PdfPrintModel, "");
                    printwindow.Content = part;
                    TbModuleContext moduleContext = new TbModuleContext
                    {
                        SubjectRef = PmsConsts.PdfPrintModel
                    };
                    moduleContext.Init(PmsConsts.PdfPrintModel, PmsConsts.PdfPrintModel, PmsConsts.PdfPrintModel, PmsConsts.PdfPrintModel);
                    (part as ITbModule)?.Init(moduleContext);
                    printwindow.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 当前工程被激活
        /// </summary>
        /// <param name="info"></param>
        private static void ActiveProjectUpdate(BarButtonInfo info)
        {
            // Enabled unless the active work window is the "main" project view, so Open and New
            // are unavailable while a project view is active.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = true;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase))
                {
                    info.IsEnabled = false;
                }
            }
        }


        /// <summary>
        /// 投标文件有招标文件所生成的pdf
        /// </summary>
        /// <param name="info"></param>
        private static void HasZbPdfUpdate(BarButtonInfo info)
        {
            // Enabled only when the main view is active and the tender PDF exists in the project's
            // temporary directory.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = false;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase))
                {
                    var sourcePath = System.IO.Path.Combine(BundleActivator.PrjTemporaryDir, PmsConsts.Zbpdf);
                    if (File.Exists(sourcePath))
                    {
                        info.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 工程详情里面保存有工程量清单
        /// </summary>
        /// <param name="info"></param>
        private static void HasGclqdUpdate(BarButtonInfo info)
        {
            // Enabled when the main view is active and any attachment with the same tokens
            // ExtractQd uses has its file in the temporary directory.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = false;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase))
                {
                    ITbConsole ditor = clickWind as ITbConsole;
                    if (ditor != null)
                    {
                        foreach (var attachment in ditor.TbDataContext.Configuration.Attachments.AttachmentList)
                        {
                            if (attachment.Token.Equals(PmsConsts.AttachmentTokenQdXml) || attachment.Token.Equals(PmsConsts.TokenSszb))
                            {
                                var sourcePath = System.IO.Path.Combine(BundleActivator.PrjTemporaryDir, attachment.Value);
                                if (File.Exists(sourcePath))
                                {
                                    info.IsEnabled = true;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 当前工程被关闭
        /// </summary>
        /// <param name="info"></param>
        private static void DeActiveProjectUpdate(BarButtonInfo info)
        {
            // The reverse of ActiveProjectUpdate: enabled only while the "main" project view is
            // active.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = false;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase))
                {
                    info.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// 非正式投标文件情形下
        /// </summary>
        /// <param name="info"></param>
        private static void ProjectFileUpdate(BarButtonInfo info)
        {
            // Enabled only for an active main view whose context is a project file; it controls
            // Save, Build and Check.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = false;
            var m_PluginWind = clickWind as ITbConsole;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase) && m_PluginWind != null && m_PluginWind.TbDataContext.BidFileType == BidFileType.File)
                {
                    info.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// 正式投标文件情形下
        /// </summary>
        /// <param name="info"></param>
        private static void TbFileUpdate(BarButtonInfo info)
        {
            // Enabled only for an active main view holding an encrypted bid file; it controls
            // Print.
            var clickWind = PlatFormHelper.GetActiveWorkWind(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            var clickView = clickWind as IEasyViewPart;
            info.IsEnabled = false;
            var m_PluginWind = clickWind as ITbConsole;
            if (clickView != null)
            {
                if ("main".Equals(clickView.ViewToken, StringComparison.OrdinalIgnoreCase) && m_PluginWind != null && m_PluginWind.TbDataContext.BidFileType == BidFileType.EncrypTbFile)
                {
                    info.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Runs when a SendCloseImfomation message arrives. For a project file it offers to save;
        /// the window itself is not closed here.
        /// </summary>
        private static void OnSendColose(SendCloseImfomation send)
        {
            IWorkBenchWindow wind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (wind != null)
            {
                ITbConsole ditor = wind as ITbConsole;
                if (ditor != null)
                {
                    switch (ditor.TbDataContext.BidFileType)
                    {
                        case BidFileType.File:
                            if (BZMessageBoxEx.Question("是否保存项目？", null))
                            {
                                SaveProject();
                            }
                            break;
                        case BidFileType.TbFile:
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Wires everything up. Each command name gets its handler, and every command except Quit
        /// also gets an update callback registered under the same name. Nothing in this class can
        /// be invoked until this has run.
        /// </summary>
        public static void BuidAllActions()
        {
            // The active workbench window is the recipient for close messages; the lambda forwards
            // each message to OnSendColose.
            Messenger.Default.Register<SendCloseImfomation>(GetActiveWind(), (SendCloseImfomation send) =>
            {
                OnSendColose(send);
            });

            IButtonCommand buttonCommandReference = PlatFormHelper.GetButtonCommandSvr(BundleActivator.BundleContext);
            buttonCommandReference.RegisterButtonCommandFactory("Add", NewProject);
            buttonCommandReference.RegisterButtonCommandFactory("Open", OpenProject);
            buttonCommandReference.RegisterButtonCommandFactory("Close", CloseProject);
            buttonCommandReference.RegisterButtonCommandFactory("Save", SaveProject);
            buttonCommandReference.RegisterButtonCommandFactory("Quit", Quit);

            buttonCommandReference.RegisterButtonCommandFactory("Build", Build);
            buttonCommandReference.RegisterButtonCommandFactory("Check", Check);

            //add by 2021.05.24 系统菜单中【提取清单】按钮添加提取功能
            buttonCommandReference.RegisterButtonCommandFactory("ExtractQD", ExtractQd);
            //add by 2021.06.17 系统市场增加清标服务
            buttonCommandReference.RegisterButtonCommandFactory("Browse", Browse);
            buttonCommandReference.RegisterButtonCommandFactory("Print", Print);


            // Update callbacks decide IsEnabled for the button of the same name. They are grouped
            // by state: project open or closed, project file, encrypted bid file, and presence of
            // attachment files.
            IButtonCommandUpdate buttonCommandUpdateReference = PlatFormHelper.GetButtonCommandUpdateSvr(BundleActivator.BundleContext);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Open", ActiveProjectUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Add", ActiveProjectUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Save", ProjectFileUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Close", DeActiveProjectUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Build", ProjectFileUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Check", ProjectFileUpdate);

            //add by 2021.05.24 系统菜单中【提取清单】按钮添加提取功能
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("ExtractQD", HasGclqdUpdate);

            //add by 2021.05.27 系统市场增加清标服务
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Browse", HasZbPdfUpdate);
            buttonCommandUpdateReference.RegisterButtonCommandUpdateFactory("Print", TbFileUpdate);
        }
    }
}
