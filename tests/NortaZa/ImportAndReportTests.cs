using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DORLELIO.InputStdIntfNortaZaBuild;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.Report;
using iTextSharp.text.pdf;
using PMSFramework.Core.Root;
using PMSPDFHelperByITextSharp;
using ServiceContract.drarolia.Check.Enum;
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.InputSS.XmlHelper;
using ServiceContract.drarolia.Public;
using Xunit;

namespace Tests.NortaZa
{
    /// <summary>
    /// The path of 010's bid import and 020's PmFileReader.XmlToDb, entered below their WPF dialogs: the XSD check
    /// the input action makes, the import core (PmDbByBusiness), the checks of checks.xml, and ReportHelper's
    /// report rendering and merge (BuildOwnReport; PrintReport, which runs it, shows a WPF wait dialog).
    /// </summary>
    [Collection("NortaZa")]
    public class ImportAndReportTests
    {
        [Fact]
        public void A_pricing_xml_goes_into_sqlite_tables_through_the_checks_into_a_report_pdf()
        {
            using (var dir = new TempDir())
            {
                var xml = PricingXml.Write(dir.File("tb.xml"));
                var error = "";
                Assert.True(XmlHelper.ValidateXml(AppHelper.QdxmlXsd, xml, ref error), error);

                string db = dir.File("tb.db"), zbDb = dir.File("zb.db");
                浙江省建设工程计价成果文件数据标准 project;
                using (var pmdb = PricingXml.Import(xml, db))
                    project = pmdb.Project;
                var tables = new PmDbHelper(db);
                var item = Assert.Single(tables.DataListFromTable<BillDivisionItem>(), b => b.Type == 8);
                Assert.Equal(("010101001001", "挖一般土方", 800d), (item.Code, item.Name, item.SelfPay.Value));
                Assert.Contains(tables.DataListFromTable<FeeRow>(), f => f.Mark == "Unit_Section_Total" && f.SelfPay == 800);
                Assert.Contains(tables.DataListFromTable<OInfo>(), i => i.Mark == "Prj_ProjectName" && i.Name == "测试工程");

                // Every active check of the run list passes the good bid against its tender (whose material lists brand options).
                PricingXml.Import(PricingXml.Write(dir.File("zb.xml"), brand: "甲|乙|丙"), zbDb).Dispose();
                var config = CheckRunner.Config();
                foreach (var ci in config.RuleSpecial.CheckList.Concat(config.Rule.CheckList).Where(i => i.Active == 1))
                    Assert.True(CheckResultEnum.Pass == CheckRunner.Instance.Run(ci.CheckClassName, db, zbDb), ci.CheckClassName);

                var context = new FrameworkFactory().CreateFramework().GetBundleContext();
                context.RegisterService<IInputStdIntfNortaZaBuild>(new DORLELIO.InputStdIntfNortaZaBuild.PmFileReader.PmFileReader { PrjInformation = project });
                BundleActivator.BundleContext = context;
                var pdf = dir.File("已标价工程量清单.pdf");
                var report = new ReportHelper(db, Path.Combine(AppHelper.AppDir, "Config", "Report"), pdf);
                Assert.True(report.BuildDataTree());
                // Its progress handler only passes text to PrintReport's WPF wait dialog; under Mono, reaching that
                // dialog's class leaves the class unloadable for the whole run (other tests hold such fields), so it is taken off.
                var worker = (BackgroundWorker)typeof(ReportHelper).GetField("_bgWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
                worker.ProgressChanged -= (ProgressChangedEventHandler)Delegate.CreateDelegate(typeof(ProgressChangedEventHandler), report, "ProgressChanged_Handler");
                Assert.True(report.BuildOwnReport());

                var reader = new PdfReader(pdf);
                var page = reader.GetPageContent(1);
                reader.Close();
                foreach (var text in new[] { "010101001001", "800", "1号楼" })
                    Assert.True(Contains(page, Encoding.BigEndianUnicode.GetBytes(text)), text);
                var marks = PDFHelper.GetBookMark(pdf);
                foreach (var title in new[] { "1号楼", "建筑工程", "分部分项工程量清单与计价表" })
                {
                    var mark = Assert.Single(marks);
                    Assert.Equal(title, mark["Title"]);
                    marks = mark.TryGetValue("Kids", out var kids) ? (List<Dictionary<string, object>>)kids : null;
                }
            }
        }

        [Fact]
        public void An_xml_that_fails_the_schema_is_refused()
        {
            using (var dir = new TempDir())
            {
                var xml = dir.File("bad.xml");
                File.WriteAllText(xml, "<浙江省建设工程计价成果文件数据标准><建设项目信息表 项目编号=\"P-01\" /></浙江省建设工程计价成果文件数据标准>");
                var error = "";
                Assert.False(XmlHelper.ValidateXml(AppHelper.QdxmlXsd, xml, ref error));
                Assert.NotEmpty(error);
            }
        }

        private static bool Contains(byte[] data, byte[] part) =>
            Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
    }
}
