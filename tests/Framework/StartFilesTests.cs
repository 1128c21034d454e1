/*
 * Each test writes an ini file into a temporary folder, reads it back through the class under test
 * and checks the values, then points the class at a file that does not exist.
 */
using System.IO;
using System.Text;
using PMSFramework.Utils;
using Xunit;

namespace Tests.Framework
{
    /// <summary>The files the program reads at start: version.ini through VersionImpl, Config.ini through Ini.</summary>
    public class StartFilesTests
    {
        [Fact]
        public void Ini_reads_a_key_from_its_own_section_and_gives_nothing_for_a_missing_one()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("Config.ini");
                // The byte order mark, CRLF line ends, comment line and spaces around the equals
                // sign are in the file so that the reads below show they are skipped or trimmed.
                File.WriteAllText(file, "[Sign]\r\nNeedQZ=0\r\n[InterfaceParameters]\r\n; comment\r\nTabControlHeader = 1\r\n", new UTF8Encoding(true));
                var ini = new Ini(file);
                Assert.Equal("1", ini.ReadValue("TabControlHeader", "InterfaceParameters"));
                // Key and section are lower case here, unlike in the file, so the match ignores
                // case.
                Assert.Equal("0", ini.ReadValue("needqz", "sign"));
                // NeedQZ exists only under Sign, so another section gives an empty string, as do a
                // missing key or file.
                Assert.Equal("", ini.ReadValue("NeedQZ", "InterfaceParameters"));
                Assert.Equal("", ini.ReadValue("Missing", "Sign"));
                Assert.Equal("", new Ini(dir.File("none.ini")).ReadValue("NeedQZ", "Sign"));
            }
        }

        [Fact]
        public void VersionImpl_loads_version_ini_and_says_not_loaded_for_a_missing_file()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("version.ini");
                File.WriteAllText(file, "[softversion]\r\nareaname=台州湾\r\nareano=7\r\nversionno=1.2.3\r\naliasname=投标\r\n", new UTF8Encoding(true));
                var version = new pmbszz.VersionImpl(file);
                Assert.True(version.Loaded);
                Assert.Equal("台州湾", version.AreaName);
                Assert.Equal("7", version.AreaNo);
                Assert.Equal("1.2.3", version.VerNo);
                Assert.Equal("投标", version.AliasName);

                // A missing file gives Loaded false, not an exception.
                Assert.False(new pmbszz.VersionImpl(dir.File("missing.ini")).Loaded);
            }
        }
    }
}
