// Stand-in for the online auto-update service, done locally beside the program: the update
// manifest Update.txt (when there is one) names the versions on offer, one "verNo|setup" a line,
// the setup's path taken from the program's folder when it is not rooted.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.version;

namespace AutoUpdater
{
    public static class AutoUpdateSvr
    {
        /// <summary>
        /// True when the manifest's newest version is newer than this one and its setup was started
        /// (the caller then ends). The stand-in never asks, silent or not.
        /// </summary>
        public static bool Updates(IVersion version, bool silent)
        {
            string manifest = Path.Combine(AppHelper.AppDir, "Update.txt");
            if (!File.Exists(manifest))
            {
                return false;
            }
            var newest = File.ReadAllLines(manifest).Where(line => line.Contains("|"))
                .Select(line => line.Split('|')).OrderByDescending(item => new Version(item[0].Trim())).FirstOrDefault();
            if (newest == null || new Version(newest[0].Trim()) <= new Version(version.VerNo))
            {
                return false;
            }
            Process.Start(Path.Combine(AppHelper.AppDir, newest[1].Trim()));
            return true;
        }
    }
}
