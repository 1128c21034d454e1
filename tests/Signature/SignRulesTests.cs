using System.IO;
using System.Text;
using PMSSignature;
using Xunit;

namespace Tests.Signature
{
    /// <summary>
    /// 002's signature rules (sign.xml, which GetSignImformation walks). The signing window's view
    /// model, where MergeBus builds the package, holds a WPF reader control, so Mono cannot load it:
    /// the test enters at the rule file.
    /// </summary>
    public class SignRulesTests
    {
        [Fact]
        public void The_sign_rules_list_each_directory_and_whether_it_is_checked()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir.File("sign.xml"), "<Signs><Sign Token=\"bus\" Value=\"1\" /><Sign Token=\"tec\" Value=\"0\" /></Signs>", Encoding.UTF8);
                var rules = SignHelper.CreateEditorConfigValue(dir.File("sign.xml"));
                Assert.Equal(new[] { "bus", "tec" }, rules.Signs.ConvertAll(s => s.Token));
                Assert.Equal(new[] { "1", "0" }, rules.Signs.ConvertAll(s => s.Value));
            }
        }
    }
}
