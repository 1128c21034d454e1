// Stand-in for the online auto-update service. No update server can be reached here, so no update
// is ever found.
using ServiceContract.drarolia.version;

namespace AutoUpdater
{
    public static class AutoUpdateSvr
    {
        /// <summary>
        /// True when an update was found and started (the caller then ends); no update is found here.
        /// </summary>
        public static bool Updates(IVersion version, bool silent)
        {
            return false;
        }
    }
}
