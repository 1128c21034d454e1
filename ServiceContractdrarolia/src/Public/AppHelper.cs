/*
 * Gives the program one static place for paths and run-time state. Every directory property is
 * rebuilt from the application base directory on each read and ends in one separator, but none of
 * them creates the directory. The settable paths and flags are plain static properties shared by
 * the whole process, and those without an initializer stay null or false until other code sets
 * them. The remaining members are file helpers (recursive clear, delete and copy), an MD5 of the
 * main executable, machine details read through WmiHelper, and Word-to-PDF conversion through a
 * LibreOffice process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.version;
using ServiceContract.drarolia.zb;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 程序目录、配置路径与运行期的全局状态
    /// </summary>
    public static class AppHelper
    {
        #region 目录（均以程序目录 AppDir 为根，以分隔符结尾）

        /// <summary>
        /// 程序目录（以分隔符结尾）
        /// </summary>
        public static string AppDir => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        /// <summary>
        /// 临时目录，启动时清空
        /// </summary>
        public static string AppTemporaryDir => SubDir(AppDir, "Temporary");

        /// <summary>
        /// 临时拷贝目录
        /// </summary>
        public static string AppTempCopeDir => SubDir(AppDir, "TempCope");

        /// <summary>
        /// 投标函Html的临时拷贝目录
        /// </summary>
        public static string AppTempCopeDirByHtml => SubDir(AppTempCopeDir, "Html");

        /// <summary>
        /// 报表PDF的临时拷贝目录
        /// </summary>
        public static string AppTempCopeDirByReport => SubDir(AppTempCopeDir, "Report");

        /// <summary>
        /// 我的工程（新建、打开项目的默认目录）
        /// </summary>
        public static string AppMyProjectDir => SubDir(AppDir, "MyProject");

        /// <summary>
        /// 模板目录
        /// </summary>
        public static string AppTemplatesDir => SubDir(AppDir, "templates");

        #endregion

        #region 文件

        /// <summary>
        /// 版本文件名（招标文件中与程序目录中同名）
        /// </summary>
        public static string Version => PmsConsts.FileVersion;

        /// <summary>
        /// 程序的版本文件
        /// </summary>
        public static string AppversionPath => Path.Combine(AppDir, PmsConsts.FileVersion);

        /// <summary>
        /// 招标清单数据库文件名
        /// </summary>
        public static string DbName => "zb.db";

        /// <summary>
        /// 投标清单数据库文件名
        /// </summary>
        public static string TbDbName => "tb.db";

        /// <summary>
        /// 资信标：目录树配置
        /// </summary>
        public static string CreTreeConfigPath => Path.Combine(AppDir, "Config", "Cre", "CreTreeConfig.xml");

        /// <summary>
        /// 资信标：信用服务配置
        /// </summary>
        public static string CreServiceConfigPath => Path.Combine(AppDir, "Config", "Cre", "CreServiceConfig.xml");

        /// <summary>
        /// 资信标：项目管理班子配置
        /// </summary>
        public static string PrjTeamConfigPath => Path.Combine(AppDir, "Config", "Cre", "PrjTeamConfig.xml");

        /// <summary>
        /// 项目管理班子数据文件（工程中以同名文件保存）
        /// </summary>
        public static string ProjectTeamInfoPath => Path.Combine(AppDir, "Config", "Cre", "ProjectTeamInfo.xml");

        /// <summary>
        /// 图片转PDF用的Html模板
        /// </summary>
        public static string HtmlTempletePath => Path.Combine(AppDir, "Config", "Cre", "HtmlTemplete.html");

        /// <summary>
        /// 清单XML的XSD校验文件
        /// </summary>
        public static string QdxmlXsd { get; set; } = Path.Combine(AppDir, "Config", "Input", "Qdxml.xsd");

        /// <summary>
        /// 项目信息回写配置
        /// </summary>
        public static string InfoBackVarPath { get; set; } = Path.Combine(AppDir, "Config", "Input", "InfoBackVar.xml");

        /// <summary>
        /// 清单检查配置（打开工程时按输入接口配置设定）
        /// </summary>
        public static string CheckConfigPath { get; set; }

        /// <summary>
        /// 报表配置目录（打开工程时按输入接口配置设定）
        /// </summary>
        public static string ReportPath { get; set; }

        /// <summary>
        /// 检查时使用的招标清单数据库
        /// </summary>
        public static string CheckZbDbPath { get; set; }

        /// <summary>
        /// 导入清单时生成的PDF
        /// </summary>
        public static string GeneratedFilePath { get; set; }

        /// <summary>
        /// 导入时选择的文件
        /// </summary>
        public static string InputChoseFile { get; set; }

        #endregion

        #region 运行期状态

        /// <summary>
        /// 程序版本（启动时由 version.ini 设定）
        /// </summary>
        public static IVersion AppVer { get; set; }

        /// <summary>
        /// 当前的招标数据（无输入接口配置文件时取它的配置）
        /// </summary>
        public static IZbDataContext AppBusZbdata { get; set; }

        /// <summary>
        /// 计价锁号
        /// </summary>
        public static string LockNumber { get; set; }

        /// <summary>
        /// 投标锁号
        /// </summary>
        public static string TbLockNum { get; set; }

        /// <summary>
        /// 是否读取历史清单数据库
        /// </summary>
        public static bool IsReadHistoryDb { get; set; }

        /// <summary>
        /// 是否商务标估价
        /// </summary>
        public static bool IsBusGj { get; set; }

        /// <summary>
        /// 签章模块是否已初始化成功
        /// </summary>
        public static bool SignatureIsInit { get; set; }

        #endregion

        #region 目录操作

        /// <summary>
        /// 删除目录下的全部文件和子目录，保留目录本身
        /// </summary>
        public static void ClearDir(string dir)
        {
            // A missing directory is not an error, and clearing it does nothing.
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                // Resetting the attributes to Normal first lets read-only files be deleted, which
                // File.Delete would otherwise refuse.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string sub in Directory.GetDirectories(dir))
            {
                // Subdirectories go through DeleteDir, which calls back into ClearDir, so the two
                // recurse together until every file at every level has had its attributes reset.
                DeleteDir(sub);
            }
        }

        /// <summary>
        /// 删除目录及其内容
        /// </summary>
        public static void DeleteDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            // Clearing first resets the attributes on all nested files, because the recursive
            // Directory.Delete fails on read-only files and does not reset them itself.
            ClearDir(dir);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 复制目录（含子目录），覆盖同名文件
        /// </summary>
        public static void CopyFolder(string sourceDir, string destDir)
        {
            // CreateDirectory does nothing when destDir already exists, so copying into an
            // existing folder merges with it. A missing sourceDir throws from GetFiles.
            Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                // The true flag overwrites a file of the same name, and files in destDir with no
                // counterpart in the source are left in place.
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), true);
            }
            foreach (string sub in Directory.GetDirectories(sourceDir))
            {
                CopyFolder(sub, Path.Combine(destDir, Path.GetFileName(sub)));
            }
        }

        #endregion

        #region 本机信息

        /// <summary>
        /// 工具标识码：程序主文件的MD5
        /// </summary>
        public static string SetToolIdNumber(string appDir)
        {
            // GetEntryAssembly can return null and Location can be empty. Either case, or a path
            // that no longer exists, falls back to searching appDir.
            string exe = Assembly.GetEntryAssembly()?.Location;
            if (string.IsNullOrEmpty(exe) || !File.Exists(exe))
            {
                // Picks the first .exe by ordinal name order so the choice is repeatable; for
                // example, A.exe comes before b.exe.
                exe = Directory.GetFiles(appDir, "*.exe").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
            }
            if (exe == null)
            {
                // When no executable is found, the identifier is an empty string, not null.
                return string.Empty;
            }
            using (var fs = File.OpenRead(exe))
            using (var md5 = MD5.Create())
            {
                // MD5 gives 16 bytes, each written as two uppercase hex digits, so the result is
                // always 32 characters long.
                return string.Concat(md5.ComputeHash(fs).Select(b => b.ToString("X2")));
            }
        }

        /// <summary>
        /// 本机IPv4地址（第一个已启用网卡），没有时为空串
        /// </summary>
        public static string GetIPAdress()
        {
            // Takes only the first address that WmiHelper reports; when it reports none, the
            // result is an empty string rather than null.
            return WmiHelper.GetIpAddressList().FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// 客户端IP地址：本机IPv4地址
        /// </summary>
        public static string GetClientInternetIpAddress2()
        {
            return GetIPAdress();
        }

        /// <summary>
        /// 已启用网卡的名称
        /// </summary>
        public static string GetNetwordAdapter()
        {
            // Descriptions are joined with semicolons, so no active adapter gives an empty string
            // and a single adapter gives its description alone.
            return string.Join(";", WmiHelper.ActiveInterfaces().Select(n => n.Description));
        }

        public static string GetHardBoard()
        {
            return WmiHelper.GetBaseBoardSn();
        }

        public static string GetHardDiskId()
        {
            return WmiHelper.GetDiskDriverId(0);
        }

        public static string GetSystemOs()
        {
            // The suffix follows the operating system, not the current process, so a 32-bit
            // process on a 64-bit system still reports 64bit.
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64bit" : " 32bit");
        }

        #endregion

        /// <summary>
        /// Word转PDF：用 LibreOffice（soffice --headless --convert-to pdf）转换
        /// </summary>
        public static bool WordToPDF(string wordFile, string pdfFile)
        {
            // Each call writes into its own new temp folder, because soffice names its output
            // after the input file, so calls converting files of the same name do not pick up each
            // other's PDF.
            string outDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(outDir);
            try
            {
                // Both paths are quoted so that names containing spaces stay single arguments.
                // soffice is found through PATH because no directory is given.
                var psi = new ProcessStartInfo("soffice", "--headless --convert-to pdf --outdir \"" + outDir + "\" \"" + wordFile + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (var process = Process.Start(psi))
                {
                    // The exit code is not read; success is judged only by whether the expected
                    // PDF exists afterwards.
                    process.WaitForExit();
                }
                // The output takes the input's base name, so Bid.docx yields Bid.pdf in outDir,
                // which is then copied over any existing pdfFile.
                string converted = Path.Combine(outDir, Path.GetFileNameWithoutExtension(wordFile) + ".pdf");
                if (!File.Exists(converted))
                {
                    return false;
                }
                File.Copy(converted, pdfFile, true);
                return true;
            }
            catch (Exception)
            {
                // soffice 不存在或转换失败
                return false;
            }
            finally
            {
                // The temp folder is removed on every exit path, including the early false return
                // and caught exceptions.
                Directory.Delete(outDir, true);
            }
        }

        private static string SubDir(string parent, string name)
        {
            // Adds the trailing separator so that a file name can be appended directly to any
            // directory property.
            return Path.Combine(parent, name) + Path.DirectorySeparatorChar;
        }
    }
}
