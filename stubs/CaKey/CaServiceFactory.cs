// Stand-in for the CA USB key (device and driver): every encryption class (JM_Class) is served by
// the one key kept on this machine.
using System;
using System.IO;
using ServiceContract.drarolia.tb;

namespace CaKey
{
    public class CaServiceFactory : ICaServiceFactory
    {
        private readonly string _keyDir;

        /// <summary>
        /// The key kept in the user profile (CaKey\cert.xml under the application data folder).
        /// </summary>
        public CaServiceFactory()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CaKey"))
        {
        }

        /// <summary>
        /// The key kept in keyDir: another folder is another key.
        /// </summary>
        public CaServiceFactory(string keyDir)
        {
            _keyDir = keyDir;
        }

        public ICaService CreateCaService(string caToken)
        {
            if (string.IsNullOrEmpty(caToken))
            {
                return null;
            }
            return new SoftCaService(Path.Combine(_keyDir, "cert.xml"));
        }
    }
}
