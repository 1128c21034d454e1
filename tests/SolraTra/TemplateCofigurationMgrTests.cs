/*
 * Tests read the review-template tree through TemplateCofigurationMgr, first from XML written into
 * a temporary folder and then from the files shipped under AppHelper.AppDir. The shipped-file test
 * chains managers. An element picked from the template tree gives a URI, and ActivityStepMgr loads
 * the activity-step file at that URI. The loaded review's subject and default method key are then
 * checked against EditorConfigMgr and ReviewMethodRepositoryMgr data. Only the last test depends
 * on the shipped files being present.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using SolraTra.FlowXml;
using SolraTra.Operation;
using SolraTra.Reviews;
using SolraTra.Template;
using SolraTra.ViewModel;
using Xunit;

namespace Tests.SolraTra
{
    public class TemplateCofigurationMgrTests
    {
        /// <summary>
        /// One root directory holds two folders: the first with one element, the second with two,
        /// the last of which has no URI attribute, so its Uri is expected to read as an empty
        /// string.
        /// </summary>
        private const string Tree =
            "<Configuration><Directorys><Directory Token=\"root\" Text=\"评审模板\" Hint=\"全部\"><Directorys>" +
            "<Directory Token=\"d1\" Text=\"资格评审\"><Elements><Element Token=\"e1\" Text=\"通过制\" URI=\"zg\\Activity_Pass.xml\" /></Elements></Directory>" +
            "<Directory Token=\"d2\" Text=\"详细评审\"><Elements><Element Token=\"e2\" Text=\"打分制\" URI=\"tec\\Activity_Score.xml\" />" +
            "<Element Token=\"e3\" Text=\"推荐\" /></Elements></Directory>" +
            "</Directorys></Directory></Directorys></Configuration>";

        [Fact]
        public void Reads_the_template_tree()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("Configuration.xml");
                File.WriteAllText(file, Tree, Encoding.UTF8);
                var mgr = new TemplateCofigurationMgr(file);

                // The root is the only top-level directory, while GetTemplateDirectoryList returns
                // the root's child folders in document order.
                Assert.Equal("评审模板", mgr.GetTemplateDirectorys().DirList.Single().Text);
                Assert.Equal(new[] { "资格评审", "详细评审" }, mgr.GetTemplateDirectoryList().Select(d => d.Text));
                Assert.Equal("d2", mgr.GetTemplateDirectoryByDirText("详细评审").Token);
                var elements = mgr.GetElementListByDirText("详细评审");
                Assert.Equal(new[] { "tec\\Activity_Score.xml", "" }, elements.Select(e => e.Uri));
                // An unknown folder text yields null from both lookups rather than an exception.
                Assert.Null(mgr.GetTemplateDirectoryByDirText("其他"));
                Assert.Null(mgr.GetElementListByDirText("其他"));
            }
        }

        [Fact]
        public void An_empty_tree_has_no_list_and_a_missing_file_throws()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("Configuration.xml");
                File.WriteAllText(file, "<Configuration />", Encoding.UTF8);
                var mgr = new TemplateCofigurationMgr(file);
                // With no Directorys element the list is null, and a lookup by text then throws
                // ArgumentNullException instead of returning null as it does for an unknown text
                // in a full tree.
                Assert.Null(mgr.GetTemplateDirectoryList());
                Assert.Throws<ArgumentNullException>(() => mgr.GetTemplateDirectoryByDirText("资格评审"));

                Assert.Throws<FileNotFoundException>(() => new TemplateCofigurationMgr(dir.File("missing.xml")));
            }
        }

        [Fact]
        public void The_shipped_editor_files_read_through_their_managers()
        {
            var editor = new EditorConfigMgr(AppHelper.AppDir + "EditorConfig.xml");
            Assert.Equal(new[] { "TJ", "TJPS", "BJBG", "BGQZ", "PBJS" }, editor.GetFlowSubjects().Select(s => s.Name));
            Assert.Equal("推荐中标候选人", editor.GetFlowSubjects()[0].Label);
            Assert.Equal(2, editor.GetFlowTasks().Count);

            // The template market opens on the root's second folder.
            var market = new TemplateCofigurationMgr(AppHelper.AppDir + "template\\Flow\\Configuration.xml");
            // Index 1 needs at least two folders in the shipped tree, and Single fails unless that
            // folder holds exactly one element.
            var element = market.GetElementListByDirText(market.GetTemplateDirectoryList()[1].Text).Single();
            var steps = new ActivityStepMgr();
            steps.LoadFromFile(AppHelper.AppDir + "template\\Flow\\" + element.Uri);
            var built = ActivityHelp.GenTjActivitys();
            // Activities are compared as joined name, subject, type and extended text, so both
            // order and count must match the list ActivityHelp builds.
            Assert.Equal(built.Select(a => a.ActivityName + a.ActivitySubject + a.ActivityType + a.ActivityExtended.Text),
                steps.GetActivities().Select(a => a.ActivityName + a.ActivitySubject + a.ActivityType + a.ActivityExtended.Text));
            Assert.Equal(new[] { "stat", "reject" }, steps.GetActivities()[4].ActivityTasks.Select(t => t.TaskToken));
            var review = steps.GetReview();
            Assert.Equal("TJ", review.Subjectref);

            // 评标办法 lists group 10000; the 推荐中标候选人 step edits group 60000's first method, its review's default.
            var methods = new ReviewMethodRepositoryMgr(AppHelper.AppDir + "template\\Flow\\ReviewMethodRepository.xml");
            var groups = methods.GetReviewMethodRep().Groups.MethodgroupsList;
            Assert.NotEmpty(groups.Find(g => g.Key == PmsConsts.RwffzMethodGroupKey).MethodItems.MethodItemList);
            // The review's default method key must be the first method listed in the group keyed
            // by TjzbhxrMethodGroupKey.
            Assert.Equal(review.ReviewMethod.Defaultkey, groups.Find(g => g.Key == PmsConsts.TjzbhxrMethodGroupKey).MethodItems.MethodItemList[0].MethodKey);

            // Saving the step (FlowStepViewModel.SavaData, a WPF view model) takes each bid part's adds from its group 20000 method.
            Assert.Equal(new[] { "Bus", "Tec", "Cre", "Zg", "Qt" }, review.ReviewContents.RcList.Select(c =>
                MethodgroupManagerHelper.GetTjMethodAddsByWayref(methods.GetBiaoShuParts(), c.Tokenref).Adds.AddList.Single().Tokenref));
        }
    }
}
