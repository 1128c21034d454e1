// Stand-in for the online version-ban and error-log collection service. No such server can be
// reached here: no version is banned and no log is collected.

/// <summary>
/// Asks the vendor's server whether a version is banned, and sends it error reports.
/// </summary>
public static class AutoForbidVersion
{
    /// <summary>
    /// True when the version may run; with no server to ban it, every version may.
    /// </summary>
    public static bool ContrastVersion(string areaName, string areaNo, string verNo, string newVerNo, string aliasName, string softName, string remark)
    {
        return true;
    }

    /// <summary>
    /// True when the server took the report; with no server, none is taken.
    /// </summary>
    public static bool CollectionLog(string areaName, string areaNo, string verNo, string newVerNo, string aliasName, string softName, string ipAddress, string networkAdapter, string hardBoard, string hardDiskId, string systemOs, string message)
    {
        return false;
    }
}
