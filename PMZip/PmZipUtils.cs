using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PMZip
{
    /// <summary>
    /// Packs a folder's contents into an archive and unpacks an archive into a folder through the
    /// 7-Zip command: 7z.exe beside the program or on PATH on Windows, 7z (p7zip-full) elsewhere.
    /// An empty password means none.
    /// </summary>
    public static class PmZipUtils
    {
        /// <summary>
        /// Unpacks the archive (7z or any format 7-Zip reads) into outDir, overwriting.
        /// </summary>
        public static bool Un7Z(string archiveFile, string outDir, string password)
        {
            return Extract(archiveFile, outDir, password);
        }

        /// <summary>
        /// Packs the contents of sourceDir (not the folder itself) into a 7z archive at destFile,
        /// replacing it; level is 7-Zip's compression level 0 (store) to 9. A password also
        /// encrypts the names.
        /// </summary>
        public static bool Zip7Z(string sourceDir, string destFile, string password, int level)
        {
            var switches = "-t7z -mx=" + Math.Max(0, Math.Min(9, level));
            if (!string.IsNullOrEmpty(password))
                switches += " -mhe=on";
            return Pack(sourceDir, destFile, password, switches, ".7z");
        }

        /// <summary>
        /// Packs the contents of sourceDir into a zip archive at destFile, replacing it, with
        /// UTF-8 names; a password encrypts the entries with AES-256.
        /// </summary>
        public static bool ZipPmFile(string sourceDir, string destFile, string password)
        {
            var switches = "-tzip -mcu=on";
            if (!string.IsNullOrEmpty(password))
                switches += " -mem=AES256";
            return Pack(sourceDir, destFile, password, switches, ".zip");
        }

        /// <summary>
        /// Unpacks an archive written by ZipPmFile into outDir, overwriting.
        /// </summary>
        public static bool UnZipPm(string archiveFile, string outDir, string password)
        {
            return Extract(archiveFile, outDir, password);
        }

        private static bool Pack(string sourceDir, string destFile, string password, string switches, string ext)
        {
            if (string.IsNullOrEmpty(sourceDir) || string.IsNullOrEmpty(destFile))
                return false;
            sourceDir = NativePath(sourceDir);
            destFile = NativePath(destFile);
            if (!Directory.Exists(sourceDir))
                return false;
            var destDir = Path.GetDirectoryName(destFile);
            if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                Directory.CreateDirectory(destDir);
            // 7-Zip adds to an archive that exists, and names an archive without extension
            // itself: it writes a fresh file of its own name, moved onto destFile when done.
            var tmpFile = Path.Combine(string.IsNullOrEmpty(destDir) ? Path.GetTempPath() : destDir,
                Guid.NewGuid().ToString("N") + ext);
            try
            {
                var args = new StringBuilder("a -y -bd " + switches);
                if (!string.IsNullOrEmpty(password))
                    args.Append(' ').Append(Quote("-p" + password));
                args.Append(" -- ").Append(Quote(tmpFile)).Append(" *");
                if (!Run(args.ToString(), sourceDir) || !File.Exists(tmpFile))
                    return false;
                File.Copy(tmpFile, destFile, true);
                return true;
            }
            finally
            {
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        private static bool Extract(string archiveFile, string outDir, string password)
        {
            if (string.IsNullOrEmpty(archiveFile) || string.IsNullOrEmpty(outDir))
                return false;
            archiveFile = NativePath(archiveFile);
            outDir = NativePath(outDir);
            if (!File.Exists(archiveFile))
                return false;
            Directory.CreateDirectory(outDir);
            var args = new StringBuilder("x -y -bd -aoa");
            // Always given, so that 7-Zip never waits for a password on the console.
            args.Append(' ').Append(Quote("-p" + (password ?? "")));
            args.Append(' ').Append(Quote("-o" + outDir));
            args.Append(" -- ").Append(Quote(archiveFile));
            return Run(args.ToString(), outDir);
        }

        /// <summary>
        /// Runs 7-Zip with the arguments in workDir; true when it exits with 0.
        /// </summary>
        private static bool Run(string arguments, string workDir)
        {
            var psi = new ProcessStartInfo(SevenZipCommand(), arguments)
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (!IsWindows)
                psi.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
            try
            {
                using (var process = Process.Start(psi))
                {
                    if (process == null)
                        return false;
                    process.StandardInput.Close();
                    process.OutputDataReceived += (s, e) => { };
                    process.ErrorDataReceived += (s, e) => { };
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static string SevenZipCommand()
        {
            if (!IsWindows)
                return "7z";
            var beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.exe");
            return File.Exists(beside) ? beside : "7z.exe";
        }

        /// <summary>
        /// The program joins paths with '\'; the 7z command elsewhere than Windows needs '/'.
        /// </summary>
        private static string NativePath(string path)
        {
            if (!IsWindows)
                path = path.Replace('\\', '/');
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// Quotes one argument so that it reaches the program whole: by the Windows rules
        /// (backslashes before a quote and the quotes themselves escaped) on Windows, by the shell
        /// rules Mono splits arguments with (every backslash and quote escaped) elsewhere.
        /// </summary>
        private static string Quote(string arg)
        {
            if (!IsWindows)
                return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            var sb = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            return sb.Append('"').ToString();
        }
    }
}
