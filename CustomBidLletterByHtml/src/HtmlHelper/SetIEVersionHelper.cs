/*
 * Controls how embedded Internet Explorer renders pages for this program by writing a
 * browser-emulation value into the current user's registry. SetIE reads the installed Internet
 * Explorer major version from the local machine key, turns it into an emulation code, and stores
 * that code under the program's name in FEATURE_BROWSER_EMULATION. SetIE catches no exceptions, so
 * registry or parsing errors reach the caller.
 */
using log4net;
using ServiceContract.drarolia.Public;
using System;
using System.Reflection;
using Microsoft.Win32;

namespace CustomBidLletterByHtml.HtmlHelper
{
    public static class SetIEVersionHelper
    {

       public static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
       private static void SetIEEmulation(string app)
        {
            RegistryKey hkcuKey = Registry.CurrentUser;
            RegistryKey emulationKey = hkcuKey.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (emulationKey != null)
            {
                try
                {
                    int useVersion = GetIEVersionEmulation();
                    if (useVersion != 0)
                    {
                        emulationKey.SetValue(app, useVersion);
                    }
                }
                catch (Exception ex)
                {
                    ErrorWrap.Log(log, ex, "设置IE出错");
                }
            }
            hkcuKey.Close();
        }

        /// <summary>
        /// Returns the emulation code for the installed major version. svcVersion takes precedence
        /// over Version, and only the text before the first dot is parsed. For example, svcVersion
        /// 11.0.9600 gives 11 and then 11000, and a Version of 9.11 with no svcVersion gives 9000.
        /// A major version below 8 or above 11, or no value at all, gives 0.
        /// </summary>
        private static int GetIEVersionEmulation()
        {
            int result = 0;
            // 获取内核版本号
            RegistryKey key = Registry.LocalMachine;
            // OpenSubKey opens the key read-only and returns null if it is absent.
            key = key.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer");
            if (key == null)
                return 0;
            var kernelVersion = key.GetValue("svcVersion");
            var version = key.GetValue("Version");
            if (kernelVersion != null)
            {
                key.Close();
                // int.Parse throws FormatException if the part before the dot is not numeric.
                result = int.Parse(kernelVersion.ToString().Split('.')[0]);
            }
            else
            {
                if (version != null)
                {
                    key.Close();
                    result = int.Parse(version.ToString().Split('.')[0]);
                }
            }

            if (result < 8)
                return 0;
            else if (result == 8)
                return 8000;
            else if (result == 9)
                return 9000;
            else if (result == 10)
                return 10000;
            else if (result == 11)
                return 11000;
            else
                return 0;
        }

        public enum IeVersion
        {
            /// <summary>
            /// 以IE10渲染
            /// </summary>
            强制ie10 = 0,

            /// <summary>
            /// 根据html中指定渲染
            /// </summary>
            标准ie10 = 1,

            /// <summary>
            /// 强制ie9
            /// </summary>
            强制ie9 = 2,

            /// <summary>
            /// 标准ie9
            /// </summary>
            标准ie9 = 3,

            /// <summary>
            /// 强制ie8
            /// </summary>
            强制ie8 = 4,

            /// <summary>
            /// 标准ie8
            /// </summary>
            标准ie8 = 5,

            /// <summary>
            /// 标准ie7
            /// </summary>
            标准ie7 = 6,

            /// <summary>
            /// 标准ie11
            /// </summary>
            标准ie11 = 7,
        }

        public static void SetIE()
        {

            // The application name is the executable's file name, and the emulation key matches
            // processes by that name.
            var app = AppDomain.CurrentDomain.SetupInformation.ApplicationName;
            var version = GetIEVersionEmulation();
            RegistryKey currKey = Registry.CurrentUser;
            RegistryKey setDwordKey = currKey.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true);
            // The value is written as a DWORD even when the version lookup returned 0. If the key
            // does not exist, OpenSubKey returns null and nothing is written.
            if (setDwordKey != null) setDwordKey.SetValue(app, version, RegistryValueKind.DWord);
        }

    }
}
