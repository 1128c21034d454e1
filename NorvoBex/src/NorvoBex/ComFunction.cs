/*
 * A sealed class of static methods that share no state and need no call order; every string method
 * returns null and GetUTCTime returns 0, so callers must handle those values.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace NorvoBex
{
	public sealed class ComFunction
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers, and every method in
		/// the class carries the same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetHostName()
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetiWebOAIp()
		{
			return default(string) ;
		}

		/// <summary>
		/// The mode argument is not read, so any value, null included, gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetiWebOAMac(string mode)
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAllMac()
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMRMac()
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetPcKey()
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetActiveIp()
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMac(string mode)
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetHardDiskID()
		{
			return default(string) ;
		}

		/// <summary>
		/// DQCode is likewise ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDriverVersion(string DQCode)
		{
			return default(string) ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetUTCTime()
		{
			return default(long) ;
		}
	}
}
