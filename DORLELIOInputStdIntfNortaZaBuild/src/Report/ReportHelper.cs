/*
 * Builds one merged PDF from a SQLite database and a report configuration. PrintReport shows a
 * loading dialog and runs UpdateModel on a BackgroundWorker. UpdateModel first calls
 * BuildDataTree, which expands the template reports over the project's 单位工程列表 and 专业工程列表, and then
 * calls BuildOwnReport, which fills each FastReport template through GetSqliteData. Each call
 * exports a numbered temporary PDF and returns a Mark holding its path and bookmark. The Marks are
 * collected into _bookMarkList, and PDFHelper merges them into the output file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using FastReport;
using FastReport.Export.Pdf;
using PMSPDFHelperByITextSharp;
using DORLELIO.InputStdIntfNortaZaBuild.Report.Data;
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using System.ComponentModel;
using WPF.PMSUI.WaitControl;
using System.Windows;
namespace DORLELIO.InputStdIntfNortaZaBuild.Report
{
    public class ReportHelper
    {
        /// <summary>
        /// _dwName and _zyName feed only the progress text; while root reports are generated, the
        /// message shows these starting values.
        /// </summary>
        string _dwName = "整体";
        string _zyName = "";
        private string _dbFile;
        private string _tabName;
        private string _reportPath;
        public 浙江省建设工程计价成果文件数据标准 ZtData;
        public VarRoot DataTree;
        private BookMarkList _bookMarkList;
        private List<string> _pdfList;
        private static LoadingPage Tip { get; set; }

        #region FastReport

        private PDFExport _pdf;
        private FastReport.Report _fastReport;
        /// <summary>
        /// Counts the exports made by this helper and names the temporary files: the first report
        /// becomes 1 followed by PmsConsts.ExtPdf, the second becomes 2, and so on.
        /// </summary>
        private int _pdfNumber = 0;
        #endregion
        private string _outPdf;
        private VarRoot _varRoot;
        private readonly ServiceContract.drarolia.InputNortaZa.Build.Data.IInputStdIntfNortaZaBuild service;

        /// <summary>
        /// Start must have run first, because this reads the reader service from
        /// BundleActivator.BundleContext; the worker is wired here, so PrintReport only has to
        /// start it.
        /// </summary>
        public ReportHelper(string dbFile, string reportPath, string outpdf)
        {
            _dbFile = dbFile;
            _reportPath = reportPath;

            //  打印输出
            _pdf = new PDFExport();
            _pdf.PrintOptimized = true;
            _pdf.EmbeddingFonts = false; //非嵌入式字体
            _bookMarkList = new BookMarkList();
            if (!Directory.Exists(AppHelper.AppTempCopeDirByReport))
            {
                Directory.CreateDirectory(AppHelper.AppTempCopeDirByReport);
            }
            _outPdf = outpdf;
            EnvironmentSettings env = new EnvironmentSettings();
            env.ReportSettings.ShowProgress = false;
            _fastReport = new FastReport.Report();

            _pdfList = new List<string>();

            DataTree = new VarRoot();

            PMSFramework.Service.IServiceReference reference = BundleActivator.BundleContext.GetServiceReference<ServiceContract.drarolia.InputNortaZa.Build.Data.IInputStdIntfNortaZaBuild>();
            service = BundleActivator.BundleContext.GetService<ServiceContract.drarolia.InputNortaZa.Build.Data.IInputStdIntfNortaZaBuild>(reference);
            _bgWorker = new BackgroundWorker();
            _bgWorker.WorkerReportsProgress = true;
            _bgWorker.WorkerSupportsCancellation = true;
            _bgWorker.DoWork += UpdateModel;
            _bgWorker.ProgressChanged += ProgressChanged_Handler;
            _bgWorker.RunWorkerCompleted += RunWorkerCompleted_Handler;
        }
        private void RunWorkerCompleted_Handler(object sender, RunWorkerCompletedEventArgs e)
        {
            Tip?.Close();

        }
        /// <summary>
        /// Raised for each ReportProgress call. The percentage is ignored, and the message is read
        /// from the name fields set just before that call.
        /// </summary>
        private void ProgressChanged_Handler(object sender, ProgressChangedEventArgs e)
        {
            Tip?.SetMessage("正在生成：" + _dwName + "-" + _zyName + "-" + _tabName);
        }
        BackgroundWorker _bgWorker;
        /// <summary>
        /// Runs on the worker thread; _returnValue stays false if the tree cannot be built or if
        /// any report fails.
        /// </summary>
        private void UpdateModel(object sender, DoWorkEventArgs e)
        {

            if (BuildDataTree())
            {
                _returnValue = BuildOwnReport();
            }

        }
        bool _returnValue = false;
        private static Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }
        /// <summary>
        /// If the worker is already busy, no new run starts, and the method returns whatever
        /// _returnValue holds once the dialog call returns.
        /// </summary>
        public bool PrintReport()
        {
            Tip = new LoadingPage(GetActiveWind(), false);
            //启动后台报表生成线程
            if (!_bgWorker.IsBusy)
            {

                _bgWorker.RunWorkerAsync();

            }
            Tip?.ShowDialog("正在生成报表,请稍候...");
            return _returnValue;

        }
        /// <summary>
        /// Returns an empty Mark, with no FilePath, when the template is missing or any step
        /// throws, and callers treat that as failure. It reuses the single _fastReport and _pdf
        /// instances, so calls must not overlap.
        /// </summary>
        public Mark GetSqliteData(string filepath, SQLiteConnection conn, List<Sql> sqls, string text, string mon = "",
            string sin = "", string monomialName = "", string unitName = "", string space = "")
        {
            if (string.IsNullOrEmpty(filepath) || File.Exists(filepath) == false)
            {
                BundleActivator.Log.Error("文件路径：" + filepath + "，Text:" + text + ",这条数据的报表路径为空或不存在改报表！");
                return new Mark();
            }
            Mark mark = new Mark();
            try
            {
                _fastReport.Load(filepath);
                foreach (var sql in sqls)
                {
                    // A Sql node runs as a data query only when both SqlCode and DbTab are set;
                    // ParameterSql is handled on its own, so one node can do either or both.
                    if (string.IsNullOrEmpty(sql.SqlCode) == false && string.IsNullOrEmpty(sql.DbTab) == false)
                    {
                        string sqlCode;
                        // Token "1" scopes the query. Every Mon in SqlCode is replaced by the
                        // monomial ID, and every Sin by the unit ID, but only when a monomial ID
                        // was given. Example: "where M=@m and S=@s" with Mon "@m", Sin "@s", mon
                        // "2" and sin "5" becomes "where M=2 and S=5". Root reports pass no mon,
                        // so their queries run unchanged.
                        if (sql.Token.Equals("1"))
                        {
                            if (!string.IsNullOrEmpty(mon))
                            {
                                sqlCode = Replace1(sql.SqlCode, sql.Mon, mon);
                                if (!string.IsNullOrEmpty(sin))
                                {
                                    sqlCode = Replace1(sqlCode, sql.Sin, sin);
                                }
                            }
                            else
                            {
                                sqlCode = sql.SqlCode;
                            }
                        }
                        else
                        {
                            sqlCode = sql.SqlCode;
                        }
                        BundleActivator.Log.Info("执行SQL：" + sqlCode + "--数据库表名称：" + sql.DbTab + "--Text" + text);
                        var ds = new DataSet();
                        var Adapter = new SQLiteDataAdapter(sqlCode, conn);
                        SQLiteCommandBuilder Builder = new SQLiteCommandBuilder(Adapter);
                        try
                        {
                            Adapter.InsertCommand = Builder.GetInsertCommand();
                        }
                        catch (InvalidOperationException)
                        {
                            // Joined or computed columns have no insert command; Fill still reads.
                        }
                        // Fill loads the result into a table named DbTab, and the DataSet is
                        // registered with FastReport under that same name.
                        Adapter.Fill(ds, sql.DbTab);

                        _fastReport.RegisterData(ds, sql.DbTab);
                        ds = null;
                    }
                    if (!string.IsNullOrEmpty(sql.ParameterSql))
                    {
                        var adapter = new SQLiteDataAdapter(sql.ParameterSql, conn);
                        var table = new DataTable();
                        adapter.Fill(table);
                        // Each row sets one parameter as text. For example, a row whose column 0
                        // is "12.5" and whose column 1 is "Total" sets Total to "12.5".
                        foreach (var v in table.DefaultView)
                        {
                            if (v is System.Data.DataRowView)
                            {
                                var row = v as System.Data.DataRowView;
                                _fastReport.SetParameterValue(row.Row.ItemArray[1].ToString(), row.Row.ItemArray[0].ToString());
                            }
                        }
                        table = null;
                    }
                }

                // The names and the row count are set only when they are given; a non-numeric
                // Space throws in Convert.ToInt32 and fails this report.
                if (!string.IsNullOrEmpty(monomialName))
                {
                    _fastReport.SetParameterValue("MonomialName", monomialName);
                }
                if (!string.IsNullOrEmpty(unitName))
                {
                    _fastReport.SetParameterValue("UnitName", unitName);
                }
                if (!String.IsNullOrEmpty(space))
                {
                    _fastReport.SetParameterValue("RowCount", Convert.ToInt32(space));
                }
                //*****增加时间N年N月N日*******
                _fastReport.SetParameterValue("Year", DateTime.Now.Year.ToString());
                _fastReport.SetParameterValue("Month", DateTime.Now.Month.ToString());
                _fastReport.SetParameterValue("Day", DateTime.Now.Day.ToString());
                _fastReport.Prepare();
                // The counter is incremented before the path is built, so numbering starts at 1;
                // each exported path is also added to _pdfList.
                _pdfNumber++;


                mark.FilePath = Path.Combine(AppHelper.AppTempCopeDirByReport, _pdfNumber.ToString() + PmsConsts.ExtPdf);
                _fastReport.Export(_pdf, mark.FilePath);
                _pdfList.Add(mark.FilePath);
                GC.Collect();
            }
            catch (Exception e)
            {
                BundleActivator.Log.Error($"生成单张报表出错-报表名称：{text}----{e}");
                GC.Collect();
                return new Mark();
            }

            // Adds one bookmark per report, titled with the report text and pointing at page 1 of
            // that report's own PDF.
            mark.Bookmark.Add(new Dictionary<string, object>
            {
                { "Action", "GoTo" },
                { "Title", text },
                { "Page", "1 FIT " }
            });
            return mark;
        }

        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="oldStr"></param>
        /// <param name="newStr"></param>
        /// <returns></returns>
        public string Replace1(string str, string oldStr, string newStr)
        {
            // Replaces every non-overlapping ordinal match from left to right; if there is no
            // match, it logs an error and returns str unchanged. Trace with str "a=@M or b=@M",
            // oldStr "@M" and newStr "3": the match at 2 appends "a=" and "3", and both positions
            // move to 4. The match at 10 appends " or b=" and "3". The tail from 12 is empty, so
            // the result is "a=3 or b=3".
            StringBuilder Sb = new StringBuilder();
            int position0, position1;
            position0 = position1 = 0;
            if (str.IndexOf(oldStr, StringComparison.Ordinal) == -1)
            {
                BundleActivator.Log.Error("没有找到需要替换的关键字符串!");
                return str;
            }
            while ((position0 = str.IndexOf(oldStr, position0, StringComparison.Ordinal)) != -1)
            {
                Sb.Append(str.Substring(position1, position0 - position1));
                Sb.Append(newStr);
                position0 = position0 + oldStr.Length;
                position1 = position0;
            }
            Sb.Append(str.Substring(position1));
            return Sb.ToString();
        }

        /// <summary>
        /// 构建报表树数据
        /// </summary>
        public bool BuildDataTree()
        {
            // Returns false when loading throws. Root reports are shared with the loaded config.
            // For each 单位工程列表 entry, it builds a VarMonomial that reuses the config's first
            // Monomial report list, with one VarUnit per 专业工程列表 entry that reuses that Monomial's
            // first Unit reports. If the project data is absent, it returns true with root reports
            // only.
            try
            {
                _varRoot = ReportConfigHelper.LoadReportConfig(Path.Combine(_reportPath, PmsConsts.ReportConfig));
            }
            catch (Exception e)
            {
                BundleActivator.Log.Error($"序列化XML失败，XML路径:{Path.Combine(_reportPath, PmsConsts.ReportConfig)},Message:{e}");
                return false;
            }
            if (_varRoot != null)
            {
                DataTree.RootReports = _varRoot.RootReports;      //封面
                if (service?.PrjInformation?.项目数据信息.单位工程列表 != null)
                {
                    // The IDs are 1-based, and zyIndex keeps counting across monomials. For
                    // example, with two entries having two and three specialty projects, the units
                    // get IDs 1–2 and 3–5. Scoped queries substitute these IDs.
                    int dwIndex = 1;
                    int zyIndex = 1;
                    foreach (var d in service.PrjInformation.项目数据信息.单位工程列表)
                    {
                        VarMonomial monomial = new VarMonomial()
                        {
                            Name = d.单位工程名称,
                            MonomialID = dwIndex.ToString(),
                            MonomialReports = _varRoot.Monomials[0].MonomialReports,
                            Units = new List<VarUnit>()
                        };
                        foreach (var z in d.专业工程列表)
                        {
                            monomial.Units.Add(new VarUnit()
                            {
                                Name = z.专业工程名称,
                                UnitID = zyIndex.ToString(),
                                UnitReports = _varRoot.Monomials[0].Units[0].UnitReports
                            });
                            zyIndex++;
                        }
                        DataTree.Monomials.Add(monomial);
                        dwIndex++;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generates reports in a fixed order: root reports first, then, for each monomial, its own
        /// reports followed by each unit's reports. File numbers and bookmark order follow this
        /// order. The first failed report returns false and nothing is merged; an empty _dbFile
        /// skips both generation and merging yet still returns true.
        /// </summary>
        public bool BuildOwnReport()
        {
            BundleActivator.Log.Info($"报表开始时间：{DateTime.Now}");
            if (!string.IsNullOrEmpty(_dbFile))
            {
                #region 报表数据库
                var conn = new SQLiteConnection();

                var connstr = new SQLiteConnectionStringBuilder();
                connstr.DataSource = _dbFile;
                conn.ConnectionString = connstr.ToString();
                conn.Open();
                foreach (var root in DataTree.RootReports)
                {
                    _tabName = root.Text;
                    // The name fields are set before each ReportProgress call, because the
                    // progress handler builds its message from them.
                    _bgWorker.ReportProgress(1);
                    var reportMark = GetSqliteData(AppHelper.AppDir + root.FilePath, conn, root.Sqlnode, root.Text, space: root.Space);
                    if (string.IsNullOrEmpty(reportMark.FilePath))
                    {
                        return false;
                    }
                    _bookMarkList.MarkList.Add(new Mark
                    {
                        MarkName = root.Text,
                        FilePath = reportMark.FilePath,
                        Bookmark = reportMark.Bookmark
                    });
                }

                foreach (var dw in DataTree.Monomials)
                {
                    Monomial monomial = new Monomial
                    {
                        Name = dw.Name
                    };
                    foreach (var report in dw.MonomialReports)
                    {
                        _dwName = dw.Name;
                        _tabName = report.Text;
                        _bgWorker.ReportProgress(1);
                        // Monomial reports pass a monomial ID but no unit ID, so only Mon
                        // placeholders are replaced.
                        var reportMark = GetSqliteData(AppHelper.AppDir + report.FilePath, conn, report.Sqlnode,
                            report.Text, dw.MonomialID, space: report.Space, monomialName: dw.Name);

                        if (string.IsNullOrEmpty(reportMark.FilePath))
                        {
                            return false;
                        }
                        monomial.MarkList.Add(new Mark
                        {
                            MarkName = report.Text,
                            FilePath = reportMark.FilePath,
                            Bookmark = reportMark.Bookmark
                        });
                    }
                    foreach (var zy in dw.Units)
                    {
                        PMSPDFHelperByITextSharp.Unit unit = new PMSPDFHelperByITextSharp.Unit();
                        foreach (var report in zy.UnitReports)
                        {
                            // unit.Name is assigned inside the report loop, so a unit with an
                            // empty report list is added without a name.
                            _zyName = unit.Name = zy.Name;
                            _tabName = report.Text;
                            _bgWorker.ReportProgress(1);
                            var reportMark = GetSqliteData(AppHelper.AppDir + report.FilePath, conn, report.Sqlnode,
                                report.Text, dw.MonomialID, zy.UnitID, monomialName: dw.Name, unitName: zy.Name, space: report.Space);
                            if (string.IsNullOrEmpty(reportMark.FilePath))
                            {
                                return false;
                            }
                            unit.MarkList.Add(new Mark
                            {
                                MarkName = report.Text,
                                FilePath = reportMark.FilePath,
                                Bookmark = reportMark.Bookmark
                            });
                        }
                        monomial.units.Add(unit);
                    }
                    _bookMarkList.Monomials.Add(monomial);
                }

                conn.Close();

                #endregion

                // Merges the temporary PDFs listed in _bookMarkList into _outPdf, attaching each
                // Mark's bookmark.
                PDFHelper.MergePdfFilesWithBookMarkAndLists(_outPdf, _bookMarkList);
            }
            BundleActivator.Log.Info($"报表结束时间：{DateTime.Now}");
            return true;
        }
    }
}
