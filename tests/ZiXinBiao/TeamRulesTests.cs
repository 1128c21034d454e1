using System.IO;
using System.Linq;
using System.Text;
using PMSTBZiXinBiao.DataHelper;
using PMSTBZiXinBiao.SocialSecurity.ViewModel;
using ServiceContract.drarolia.Public;
using Xunit;

namespace Tests.ZiXinBiao
{
    /// <summary>001's project-team sheet: the rules its view model checks each row with, and its file.</summary>
    public class TeamRulesTests
    {
        [Fact]
        public void The_ID_card_rule_takes_valid_18_and_15_digit_numbers_only()
        {
            var team = new CreSocialSecurityViewModel();
            Assert.True(team.CheckIdCard("11010519491231002X"));
            Assert.True(team.CheckIdCard("11010519491231002x"));
            Assert.True(team.CheckIdCard("110105491231002"));
            Assert.False(team.CheckIdCard("110105194912310021")); // wrong check digit
            Assert.False(team.CheckIdCard("110105194913310020")); // month 13
            Assert.False(team.CheckIdCard(""));
        }

        [Fact]
        public void The_credit_code_rule_takes_a_valid_unified_social_credit_code_only()
        {
            var team = new CreSocialSecurityViewModel();
            Assert.True(team.CheckSocialCreditCode("91350100M000100Y43"));
            Assert.True(team.CheckSocialCreditCode("91110000600037341L"));
            Assert.False(team.CheckSocialCreditCode("91350100M000100Y44")); // wrong check character
            Assert.False(team.CheckSocialCreditCode("91350100M0001O0Y43")); // letter O is not used
            Assert.False(team.CheckSocialCreditCode("91350100M000100Y4"));
        }

        /// <summary>
        /// The view model's save (SaveTheGeneratedContent, Dispose) and load (Init) show
        /// BZMessageBoxEx, which Mono can't compile: the file they write with XmlSerializerHelper
        /// into the project's temporary folder, read back by ProjectTeamInfoHelper as Init does.
        /// </summary>
        [Fact]
        public void The_saved_team_sheet_reads_back_row_by_row()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File(Path.GetFileName(AppHelper.ProjectTeamInfoPath));
                var sheet = new ProjectTeamInfocfg();
                sheet.ProjectTeamItemcfg.Add(new ProjectTeamItemcfg { Idx = 1, Type = 1, Name = "张三", PersonalID = "11010519491231002X", State = true, CertificationMaterials = "张三.pdf" });
                sheet.ProjectTeamItemcfg.Add(new ProjectTeamItemcfg { Idx = 2, Type = 99, Name = "李四", PersonalID = "110105491231002", AttendanceRate = "91110000600037341L" });
                XmlSerializerHelper.XmlSerializeToFile(sheet, file, Encoding.UTF8);

                var read = ProjectTeamInfoHelper.ProjectTeamInfo(file).ProjectTeamItemcfg;
                Assert.Equal(new[] { "1:1:张三:11010519491231002X::True:张三.pdf", "2:99:李四:110105491231002:91110000600037341L:False:" },
                    read.Select(r => string.Join(":", r.Idx, r.Type, r.Name, r.PersonalID, r.AttendanceRate, r.State, r.CertificationMaterials)));
            }
        }
    }
}
