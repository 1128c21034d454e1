using System;
using System.IO;
using System.Linq;
using System.Text;
using SolraTra.Template;
using Xunit;

namespace Tests.SolraTra
{
    public class TemplateCofigurationMgrTests
    {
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

                Assert.Equal("评审模板", mgr.GetTemplateDirectorys().DirList.Single().Text);
                Assert.Equal(new[] { "资格评审", "详细评审" }, mgr.GetTemplateDirectoryList().Select(d => d.Text));
                Assert.Equal("d2", mgr.GetTemplateDirectoryByDirText("详细评审").Token);
                var elements = mgr.GetElementListByDirText("详细评审");
                Assert.Equal(new[] { "tec\\Activity_Score.xml", "" }, elements.Select(e => e.Uri));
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
                Assert.Null(mgr.GetTemplateDirectoryList());
                Assert.Throws<ArgumentNullException>(() => mgr.GetTemplateDirectoryByDirText("资格评审"));

                Assert.Throws<FileNotFoundException>(() => new TemplateCofigurationMgr(dir.File("missing.xml")));
            }
        }
    }
}
