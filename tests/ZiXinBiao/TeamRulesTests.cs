using PMSTBZiXinBiao.SocialSecurity.ViewModel;
using Xunit;

namespace Tests.ZiXinBiao
{
    /// <summary>001's project-team rules, as the team grid's view model checks each row.</summary>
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
    }
}
