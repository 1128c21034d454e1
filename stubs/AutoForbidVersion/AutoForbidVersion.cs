// Stand-in for the online version-ban and error-log collection service, done locally beside the
// program: ForbidVersion.txt lists the banned versions, one "area|areaNo|verNo" a line (the
// shipped list bans nothing), and the error reports are appended to CollectionLog.txt.
using System;
using System.IO;
using System.Linq;

/// <summary>
/// Asks whether a version is banned, and keeps error reports.
/// </summary>
public static class AutoForbidVersion
{
    private static readonly string BanList = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ForbidVersion.txt");

    private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CollectionLog.txt");

    /// <summary>
    /// True when the version may run: false when the ban list names its area, area number and version.
    /// </summary>
    public static bool ContrastVersion(string areaName, string areaNo, string verNo, string newVerNo, string aliasName, string softName, string remark)
    {
        string version = areaName + "|" + areaNo + "|" + verNo;
        return !File.Exists(BanList) || !File.ReadAllLines(BanList).Any(line => line.Trim() == version);
    }

    /// <summary>
    /// Appends the report (time, version, machine, then the message) to the log; true once written.
    /// </summary>
    public static bool CollectionLog(string areaName, string areaNo, string verNo, string newVerNo, string aliasName, string softName, string ipAddress, string networkAdapter, string hardBoard, string hardDiskId, string systemOs, string message)
    {
        File.AppendAllText(LogFile, string.Join("|", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), areaName, areaNo, verNo, newVerNo, aliasName, softName,
            ipAddress, networkAdapter, hardBoard, hardDiskId, systemOs) + Environment.NewLine + message + Environment.NewLine);
        return true;
    }
}
