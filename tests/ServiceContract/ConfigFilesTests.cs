/*
 * Round-trips the XML configuration files of the ServiceContract helpers through temporary
 * folders: the custom bid-letter report list, the seal sign list, the input interface and the
 * checks file. Each test writes a file, loads it back and compares fields. Most tests also show
 * what a load gives for a file that does not exist, or what a save gives for a folder that is
 * gone.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using ServiceContract.drarolia.BidLletter.XmlHelp;
using ServiceContract.drarolia.BidTbzc;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Public;
using Xunit;

namespace Tests.ServiceContract
{
    public class ConfigFilesTests
    {
        [Fact]
        public void CustomBidLletterHelper_saves_then_loads_reports_and_items()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("CustomBidLletter.xml");
                var node = new CustomBidLletterNode();
                var report = new BidLletterReport { Token = "tbh", FileName = "投标函", FilePath = "a.html" };
                // The item is saved with IsEnable false, yet after loading, the assertion below
                // finds it true.
                report.AttributeItems.Add(new AttributeItem { Name = "工期", Attribute = "text", Value = "90", IsEnable = false });
                node.BidLletterReports.Add(report);
                CustomBidLletterHelper.SaveReportConfig(file, node);

                var loaded = CustomBidLletterHelper.LoadReportConfig(file);
                var item = Assert.Single(Assert.Single(loaded.BidLletterReports).AttributeItems);
                Assert.Equal("投标函", loaded.BidLletterReports[0].FileName);
                Assert.Equal("90", item.Value);
                Assert.True(item.IsEnable);

                // A file that does not exist loads as a node with an empty report list, not as
                // null and not as an exception.
                Assert.Empty(CustomBidLletterHelper.LoadReportConfig(dir.File("missing.xml")).BidLletterReports);
            }
        }

        [Fact]
        public void TbzcChoseDataManager_writes_and_reads_the_sign_list()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("PdfSignXml.xml");
                // The file is written by hand with one item of Value 1, so reading does not depend
                // on SaveTjInfoFile.
                File.WriteAllText(file, "<TjConfig><PdfSignList><PdfSignItemList Name=\"投标函\" Value=\"1\" /></PdfSignList></TjConfig>", Encoding.UTF8);
                var manager = new TbzcChoseDataManager(file);
                var data = manager.GetCreatSignChoseData();
                Assert.Equal("投标函", data.PdfSignList[0].PdfSignItemList[0].Name);

                data.PdfSignList[0].PdfSignItemList.Add(new GetSignXml.PdfSignData { Name = "授权书", Value = 2 });
                Assert.True(manager.SaveTjInfoFile(data));
                // A fresh manager reads the saved file, and the list keeps its order: the
                // hand-written item 1, then the added item 2.
                var reread = new TbzcChoseDataManager(file).GetCreatSignChoseData();
                Assert.Equal(new[] { 1, 2 }, reread.PdfSignList[0].PdfSignItemList.ConvertAll(s => s.Value));

                // The folder is gone by the time the list is saved: the save reports false.
                Directory.Delete(dir.Path, true);
                Assert.False(manager.SaveTjInfoFile(data));
            }
        }

        [Fact]
        public void InputInterfaceHelper_reads_the_interface_and_gives_an_empty_one_for_a_missing_file()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("InputInterface.xml");
                File.WriteAllText(file, "<Interface Area=\"浙江\" TbDbToken=\"tbdb\"><InputConfig TbCheckConfigPath=\"Config\\Check\\checks.xml\" /></Interface>", Encoding.UTF8);
                // The attributes of Interface fill Area and TbDbToken, and the nested InputConfig
                // element fills InputConfiginformation.
                var loaded = InputInterfaceHelper.LoadWholeProject(file);
                Assert.Equal("浙江", loaded.Area);
                Assert.Equal("tbdb", loaded.TbDbToken);
                Assert.Equal("Config\\Check\\checks.xml", loaded.InputConfiginformation.TbCheckConfigPath);

                // For a missing file the helper still returns an object, with Area left null.
                Assert.Null(InputInterfaceHelper.LoadWholeProject(dir.File("missing.xml")).Area);
            }
        }

        [Fact]
        public void CheckConfig_loads_a_checks_file_with_the_item_defaults()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("checks.xml");
                File.WriteAllText(file, "<Checks><Rule><CheckItem Name=\"单价\" CheckClassName=\"UnitPriceCheck\" DoubleRange=\"1.5\" /><CheckItem Name=\"格式\" CheckClassName=\"FormatCheck\" Active=\"0\" /></Rule></Checks>", Encoding.UTF8);
                // The checks file holds only a Rule section.
                var conf = XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(file, Encoding.UTF8, true);
                // The absent RuleSpecial section still yields an empty list rather than null, so
                // both lists can be enumerated without a null check.
                Assert.Empty(conf.RuleSpecial.CheckList);
                Assert.Equal(new List<string> { "UnitPriceCheck", "FormatCheck" }, conf.Rule.CheckList.ConvertAll(c => c.CheckClassName));
                Assert.Equal(1.5, conf.Rule.CheckList[0].DoubleRange);
                // The first item has no Active attribute, yet it loads as 1; the explicit 0 on the
                // second item is kept.
                Assert.Equal(1, conf.Rule.CheckList[0].Active);
                Assert.Equal(0, conf.Rule.CheckList[1].Active);
            }
        }
    }
}
