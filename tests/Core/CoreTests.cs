using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using PMSCore.ViewModel;
using PMSFramework.Core.Root;
using PMSTBService;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Template;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// 016's non-WPF core beneath the toolbar jobs. 016's BundleActivator holds a static field of
    /// its MainWindow type (a WPF window), so under Mono every method that reads BundleActivator
    /// fails to compile: the view models' constructors, IntegrityCheckViewModel.CheckStringAndFile
    /// and Save's hardware steps (ActionsBuilder.AddHardwareInfo...; below them only WMI reads, so
    /// no test). The other tests enter below them.
    /// </summary>
    public class CoreTests
    {
        private const string GoodId = "11010519491231002X";

        /// <summary>
        /// The check's constructor reads BundleActivator: an instance made without it, as
        /// CheckIdCard needs no state.
        /// </summary>
        [Fact]
        public void The_ID_card_rule_takes_a_valid_number_and_refuses_a_wrong_check_digit_or_length()
        {
            var check = (IntegrityCheckViewModel)FormatterServices.GetUninitializedObject(typeof(IntegrityCheckViewModel));
            Assert.True(check.CheckIdCard(GoodId));
            Assert.True(check.CheckIdCard(GoodId.ToLower()));
            Assert.False(check.CheckIdCard("110105194912310021"));
            Assert.False(check.CheckIdCard("1101051949123100"));
        }

        /// <summary>
        /// CheckStringAndFile reads BundleActivator first, then hands each directory other than
        /// "bus" and "tec" to DiguiNodesAndNode with the project's attachments and folder: that
        /// step, given the same state, over a bid project of 008.
        /// </summary>
        [Fact]
        public void The_required_file_rule_passes_imported_files_and_lists_missing_ones_also_in_nested_nodes()
        {
            using (var dir = new TempDir())
            {
                var bid = new TbDataContext(dir.Path, dir.File("投标" + PmsConsts.ExtTbprjEx));
                var cfg = new Configuration();
                cfg.Attachments.AttachmentList.Add(new Attachment { Token = "zzzm", Value = "资质证明.pdf" });
                cfg.Attachments.AttachmentList.Add(new Attachment { Token = "bzsm", Value = "编制说明.pdf" });
                var other = new FileDirectory { Token = "other", Text = "其他资料" };
                other.NodesList.Add(Nodes(new Node { Token = PmsConsts.TokenModulePdf, Text = "资质证明", Hint = "zzzm" }));
                var group = new Node { Token = "group", Text = "附件" };
                group.NodesList.Add(Nodes(new Node { Token = PmsConsts.TokenModuleBzsm, Text = "编制说明", Hint = "bzsm" }));
                other.NodesList[0].NodeList.Add(group);
                cfg.FileDirectorys.DirectoryList.Add(other);
                XmlSerializerHelper.XmlSerializeToFile(cfg, Path.Combine(bid.TemporaryPath, PmsConsts.TbTemplateFile), Encoding.UTF8);
                File.WriteAllText(Path.Combine(bid.TemporaryPath, "资质证明.pdf"), "%PDF-1.4");
                File.WriteAllText(Path.Combine(bid.TemporaryPath, "编制说明.pdf"), "%PDF-1.4");

                Assert.Empty(RunFileRule(bid.Configuration, bid.TemporaryPath));

                File.Delete(Path.Combine(bid.TemporaryPath, "编制说明.pdf"));
                bid.Configuration.Attachments.AttachmentList.RemoveAll(a => a.Token == "zzzm");
                var missing = Assert.Single(RunFileRule(bid.Configuration, bid.TemporaryPath));
                Assert.Equal(PmsConsts.TokenFileInformation, missing.ModelToken);
                Assert.Equal(new[] { "资质证明" + PmsConsts.CheckMessageImport, "编制说明" + PmsConsts.CheckMessageImport }, missing.AddLists.Select(a => a.Message));
            }
        }

        /// <summary>
        /// The actions hand each opened or saved project to HistoryControl.Save (a WPF window):
        /// its steps on its view model, with chosen times instead of now.
        /// </summary>
        [Fact]
        public void History_entries_are_saved_to_History_xml_and_load_back_newest_first()
        {
            var file = Path.Combine(AppHelper.AppDir, "History.xml");
            File.Delete(file);
            try
            {
                var history = new HistoryViewModel();
                Assert.Empty(history.ListHistory);
                Record(history, @"C:\prj\a.投标项目", "工程A", "招标人A", new DateTime(2021, 5, 1, 8, 0, 0));
                Record(history, @"C:\prj\b.投标项目", "工程B", "招标人B", new DateTime(2021, 6, 1, 8, 0, 0));
                Record(history, @"C:\prj\a.投标项目", "工程A2", "招标人A", new DateTime(2021, 7, 1, 8, 0, 0));

                Assert.Equal(2, HistoryHelper.LoadHistorys().Nodes.Count);
                var loaded = new HistoryViewModel().ListHistory;
                Assert.Equal(new[] { "1:工程A2:招标人A", "2:工程B:招标人B" }, loaded.Select(i => i.Index + ":" + i.ProjectName + ":" + i.zbr));
                Assert.Equal(new DateTime(2021, 7, 1, 8, 0, 0), loaded[0].ModifyTime);
                Assert.Equal(@"C:\prj\b.投标项目", loaded[1].Path);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The wizard's constructor reads BundleActivator: an instance made without it, with the
        /// lists it makes for a template whose first folder has no sub-folder, so that no node is
        /// selected at start.
        /// </summary>
        [Fact]
        public void The_new_project_wizard_takes_a_first_click_when_no_folder_was_selected_at_start()
        {
            var wizard = (NewWizardViewModel)FormatterServices.GetUninitializedObject(typeof(NewWizardViewModel));
            var top = new TreeViewNode { Id = 1, ParentId = -1, Text = "房建" };
            wizard.TreeViewNodes = new ObservableCollection<TreeViewNode> { top };
            wizard.ListViewNodes = new ObservableCollection<ListViewNode>();
            wizard.OnSetSelectedTreeViewItemCommand(top);
            Assert.Empty(wizard.ListViewNodes);
        }

        /// <summary>
        /// The template service as BundleActivator.Start registers it, on a framework's context.
        /// </summary>
        [Fact]
        public void The_template_service_reads_the_template_configuration_of_its_root_folder()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir.File(PmsConsts.ZbTemplateFile), "<Configuration><Directorys><Directory Text=\"房建\"><Directorys><Directory Text=\"施工\"><Elements>"
                    + "<Element Text=\"施工招标\" Token=\"sg\" Uri=\"房建\\施工\" /></Elements></Directory></Directorys></Directory></Directorys></Configuration>", Encoding.UTF8);
                var context = new FrameworkFactory().CreateFramework().GetBundleContext();
                context.RegisterService<ITemplateService>(new PMSCore.Services.TemplateService(), null);
                var svr = PlatFormHelper.GetBundleService<ITemplateService>(context);
                svr.TemplateRootPath = dir.Path;
                var template = svr.GetTemplate();
                Assert.Equal(dir.Path, template.TemplatePath);
                var sub = Assert.Single(Assert.Single(template.Configuration.Directorys.DirectoryList).Directorys.DirectoryList);
                Assert.Equal("施工", sub.Text);
                Assert.Equal(@"房建\施工", Assert.Single(sub.Elements.ElementsList).Uri);
            }
        }

        /// <summary>
        /// Runs the required-file rule with the state CheckStringAndFile gives it.
        /// </summary>
        private static List<Errormessage> RunFileRule(Configuration cfg, string projectFolder)
        {
            var check = (IntegrityCheckViewModel)FormatterServices.GetUninitializedObject(typeof(IntegrityCheckViewModel));
            check.ErrorMessages = new List<Errormessage>();
            typeof(IntegrityCheckViewModel).GetField("attachmentList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(check, cfg.Attachments.AttachmentList);
            typeof(IntegrityCheckViewModel).GetField("fileDirectoryPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(check, projectFolder);
            foreach (var nodes in cfg.FileDirectorys.DirectoryList.SelectMany(d => d.NodesList))
            {
                check.DiguiNodesAndNode(nodes);
            }
            return check.ErrorMessages;
        }

        private static Nodes Nodes(Node node)
        {
            var nodes = new Nodes();
            nodes.NodeList.Add(node);
            return nodes;
        }

        private static void Record(HistoryViewModel history, string path, string name, string zbr, DateTime time)
        {
            var item = history.FindHistroyItem(path);
            item.Path = path;
            item.ProjectName = name;
            item.zbr = zbr;
            item.bzr = "";
            item.ModifyTime = time;
            item.BzTime = time;
            history.SaveHistory();
        }
    }
}
