using System;
using System.IO;
using System.Reflection;
using log4net;
using PMSFramework.Utils;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.version;

namespace pmbszz {
    /// <summary>
    /// Reads the version fields from an INI file once, at construction; the values never change
    /// afterwards.
    /// </summary>
    internal class VersionImpl : IVersion {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string InternalAreaName { get; set; }

        private string InternalAreaNo { get; set; }

        private string InternalAlisasName { get; set; }

        private string InternalVerNo { get; set; }

        private string InternalSoftName { get; set; }

        /// <summary>
        /// Starts true and turns false only when the file is missing or reading throws. Whatever
        /// values were read, no exception means loaded.
        /// </summary>
        private bool InternalLoaded { get; set; } = true;

        public VersionImpl(string configFilePath) {
            // A missing file leaves every field null.
            if (!File.Exists(configFilePath)) {
                InternalLoaded = false;
                return;
            }
            try {
                Ini ini = new Ini(configFilePath);
                InternalAreaName = ini.ReadValue("areaname", PmsConsts.VersionSoftversion);
                InternalAreaNo = ini.ReadValue("areano", PmsConsts.VersionSoftversion);
                InternalVerNo = ini.ReadValue("versionno", PmsConsts.VersionSoftversion);
                InternalAlisasName = ini.ReadValue("aliasname", PmsConsts.VersionSoftversion);
                // Taken from the entry assembly name, not the INI; null when there is no entry
                // assembly.
                InternalSoftName = Assembly.GetEntryAssembly()?.GetName().Name;
            } catch (Exception ex) {
                // Fields read before the exception keep their values.
                InternalLoaded = false;
                Log.Error(string.Format("load[{0}.Error----{1}", configFilePath, ex));
            }
        }

        public string AreaName {
            get { return InternalAreaName; }
        }

        public string AreaNo {
            get { return InternalAreaNo; }
        }

        public string AliasName {
            get { return InternalAlisasName; }
        }

        public string VerNo {
            get { return InternalVerNo; }
        }

        public string SoftName {
            get { return InternalSoftName; }
        }

        public bool Loaded {
            get { return InternalLoaded; }
        }
    }
}
