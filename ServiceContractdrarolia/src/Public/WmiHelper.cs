/*
 * Reads hardware identifiers of the local machine. CPU, baseboard and disk values come from WMI
 * through the shared Query helper, while MAC and IPv4 addresses come from the .NET network
 * interface list that ActiveInterfaces filters. The single-value getters take a zero-based
 * position in the result list. They return the Unknown constant when that position has no entry or
 * when the WMI query throws, so a caller sees the same sentinel for both kinds of failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 本机硬件信息：CPU、主板、硬盘（WMI），网卡与IP（网络接口）。取不到时返回"unknown"（完整性检查据此判断）
    /// </summary>
    public static class WmiHelper
    {
        private const string Unknown = "unknown";

        public static string GetCpuId(int index = 0)
        {
            return Query("Win32_Processor", "ProcessorId", index);
        }

        public static string GetBaseBoardSn()
        {
            return Query("Win32_BaseBoard", "SerialNumber", 0);
        }

        public static string GetDiskDriverId(int index = 0)
        {
            return Query("Win32_DiskDrive", "SerialNumber", index);
        }

        public static string GetMacAddress(int index = 0)
        {
            // ElementAtOrDefault returns null past the end or for a negative index. For example,
            // index 2 with two active adapters gives Unknown.
            return GetMacAddressList().ElementAtOrDefault(index) ?? Unknown;
        }

        /// <summary>
        /// 已启用的非回环网卡的MAC地址，形如 00-1A-2B-3C-4D-5E
        /// </summary>
        public static List<string> GetMacAddressList()
        {
            // Each address byte becomes two uppercase hex digits joined by hyphens, e.g.
            // 00-1A-2B-3C-4D-5E. An interface with an empty physical address yields an empty
            // string, which the Where drops.
            return ActiveInterfaces()
                .Select(n => string.Join("-", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))))
                .Where(m => m.Length > 0)
                .ToList();
        }

        /// <summary>
        /// 已启用的非回环网卡的IPv4地址
        /// </summary>
        public static List<string> GetIpAddressList()
        {
            // Flattens the unicast addresses of every active interface and keeps only InterNetwork
            // (IPv4) entries, so IPv6 addresses are skipped. An interface with several IPv4
            // addresses contributes each one.
            return ActiveInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString())
                .ToList();
        }

        internal static IEnumerable<NetworkInterface> ActiveInterfaces()
        {
            // Keeps interfaces that are Up and not loopback. The order of this enumeration decides
            // which adapter a given MAC index selects.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        private static string Query(string wmiClass, string property, int index)
        {
            try
            {
                // Builds a WQL string such as SELECT ProcessorId FROM Win32_Processor by plain
                // concatenation. The class and property arguments are inserted as they are.
                using (var searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    // Each row's property is converted to a string and trimmed, and a missing
                    // value ends up as an empty string. A present but blank serial therefore
                    // returns empty rather than Unknown.
                    var values = searcher.Get().Cast<ManagementBaseObject>()
                        .Select(o => Convert.ToString(o[property])?.Trim() ?? string.Empty)
                        .ToList();
                    // An index at or past Count returns Unknown. A negative index passes this
                    // check, throws inside the try and is caught, so it also yields Unknown.
                    return index < values.Count ? values[index] : Unknown;
                }
            }
            catch (Exception)
            {
                // 非Windows或WMI不可用
                return Unknown;
            }
        }
    }
}
