/*
 * Imports a pricing-standard XML file into a database file, checks it, and prints a PDF report
 * from it. XmlToDb builds a temp.db in a fresh temp folder on a background task while a modal
 * loading dialog blocks the UI. Unless a history database is being read, it then copies temp.db to
 * the target, may ask the user about a project-name mismatch, and runs the check service. It then
 * loads PrjInformation from the static NortaZaBuildConservancyData. Init, GetDbPath and ToDb form
 * a separate path that shares the static tbDataContext, so Init must run before GetDbPath.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Common;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Service;
using DORLELIO.InputStdIntfNortaZaBuild.Report;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;


namespace DORLELIO.InputStdIntfNortaZaBuild.PmFileReader
{
    /// <summary>
    /// 浙江省建设工程计价成果文件数据标准 6.0 GDBZ/T 06-2013
    /// </summary>
    public class PmFileReader : IInputStdIntfNortaZaBuild
    {
        #region 变量
        /// <summary>
        /// Target of ToDb; GetDbPath sets it, and it is empty when no tb data context was found.
        /// </summary>
        protected string DbName;               // 临时数据库临时地址
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by all instances; Init fills it only when the main window is an ITbConsole,
        /// otherwise it stays null.
        /// </summary>
        private static ITbDataContext tbDataContext = null;
        /// <summary>
        /// Static so the background task in XmlToDb closes the same dialog the UI thread is
        /// showing.
        /// </summary>
        private static LoadingPage Tip { get; set; }

        #endregion
        /// <summary>
        /// Set from the converter in ToDb, or from NortaZaBuildConservancyData at the end of
        /// XmlToDb.
        /// </summary>
        public 浙江省建设工程计价成果文件数据标准 PrjInformation { get; set; }

        #region 构造函数
        public PmFileReader()
        {
        }
        /// <summary>
        /// Takes the tb data context from the main window and clears the generated-file path;
        /// GetDbPath yields a real path only after this has found an ITbConsole.
        /// </summary>
        private void Init()
        {

#pragma warning disable 612,618

            var window = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (window is ITbConsole)
            {
                tbDataContext = (window as ITbConsole).TbDataContext;
            }
            //clear generated file path.
            AppHelper.GeneratedFilePath = "";


        }
        /// <summary>
        /// 获得临时路径
        /// </summary>
        private void GetDbPath()
        {

            // A new GUID on every call gives each build its own file, for example
            // TemporaryPath\<guid>.db.
            DbName = tbDataContext == null ? "" : System.IO.Path.Combine(tbDataContext.TemporaryPath, System.Guid.NewGuid() + ".db");
        }
        #endregion

        private static Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }


        #region XmlToDb
        /// <summary>
        /// Returns false without touching PrjInformation when the move fails; the converter is
        /// disposed either way.
        /// </summary>
        private bool ToDb(string aXmlFile)
        {
            using (var pmdb = new PmDbByBusiness(aXmlFile, DbName))
            {
                if (pmdb.MoveToDb() == false) return false;

                PrjInformation = pmdb.Project;

                return true;
            }
        }

        /// <summary>
        /// Failures and cancels show their own message or simply return, so the caller gets no
        /// result value.
        /// </summary>
        public void XmlToDb(string aXmlFile, string adbFile, string reportPath, string outpdf, long loc = 10)
        {

            // The GUID subfolder keeps each import's temp.db apart from the others.
            var tmpDir = System.IO.Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid().ToString());
            if (System.IO.Directory.Exists(tmpDir) == false)
            {
                System.IO.Directory.CreateDirectory(tmpDir);
            }

            var tmpdbfile = System.IO.Path.Combine(tmpDir, "temp.db");


            using (var pmdbByBusiness = new PmDbByBusiness(aXmlFile, tmpdbfile))
            {
                Tip = new LoadingPage(GetActiveWind(), false);
                if (Tip != null)
                {
                    Tip.SetProgress(0, "");
                }
                // The task is created unstarted so it runs only once the dialog is set up; closing
                // the dialog from inside the task is what ends ShowDialog.
                var task = new Task<bool>(() =>
                {

                    var bmove = pmdbByBusiness.MoveToDb();
                    Tip.Close();
                    return bmove;
                });
                task.Start();

                if (Tip != null)
                {
                    // Blocks this thread until the task calls Tip.Close.
                    Tip.ShowDialog("正在组织数据源,请稍候...");
                }

                // Waits for the task if it has not finished yet.
                var moveEd = task.Result;

                if (moveEd == false)
                {

                    BZMessageBoxEx.Error("导入数据库失败！");
                    return;
                }

                // In history mode the copy, name comparison and check are skipped, and the report
                // is built from adbFile as it already is.
                if (AppHelper.IsReadHistoryDb == false)
                {
                    // Overwrites any existing file at adbFile.
                    System.IO.File.Copy(tmpdbfile, adbFile, true);

                    if (AppHelper.IsBusGj == false)
                    {
                        var window = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
                        if (window != null)
                        {
                            if (window is IZbConsole)
                            {
                                var iZbConsole = window as IZbConsole;

                                // Finds the project-name item inside the first summary item list
                                // under the Zb node token.
                                var projectNameItem =
                                    iZbConsole.ZbDataContext.Configuration.Summarys.SummaryTitleList?.Find(
                                            a => a.Token.Equals(PmsConsts.NodeTokenZb)).SummaryItemList[0]
                                        .SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenZbProjectName));
                                // The name is read from the static NortaZaBuildConservancyData
                                // rather than from pmdbByBusiness, so it must already have been
                                // filled by the time of this call.
                                if (projectNameItem != null
                                    && !NortaZaBuildConservancyData.NortaZaBuildConservancyxml.建设项目信息表.项目名称.Equals(projectNameItem.Value))
                                {
                                    // Answering no ends the import before the check and the
                                    // report.
                                    if (BZMessageBoxEx.Question("清单工程名称【" + NortaZaBuildConservancyData.NortaZaBuildConservancyxml.建设项目信息表.项目名称 + "】与项目工程名称【" + projectNameItem.Value + "】不一致,是否继续？") == false)
                                    {
                                        return;
                                    }

                                }
                            }
                        }
                    }

                    var checkService = new CheckViewService();

                    // A failed check ends the import without a report.
                    bool bvalidate = checkService.DoCheck(adbFile,false);

                    if (bvalidate == false) { return; }
                }

                // 将 NortaZaBuildConservancyData 中的数据赋值到 PrjInformation
                PrjInformation = NortaZaBuildConservancyData.NortaZaBuildConservancyxml;

                // 生成PDf

                var reportHelper = new ReportHelper(adbFile, reportPath, outpdf);
                // Reads adbFile, so in normal mode the report covers the copied and checked
                // database.
                reportHelper.PrintReport();

            }

        }

        public string GetLockNumber(string _dbFile)
        {
            // Returns the fixed text "Null", whatever file is passed.
            return "Null";
        }

        #endregion
    }

    /// <summary>
    /// Adds no members to PmFileReader; it only gives the reader a separate type name.
    /// </summary>
    internal class PmFileReaderTb : PmFileReader
    {
        public PmFileReaderTb()
        { }
    }
}
