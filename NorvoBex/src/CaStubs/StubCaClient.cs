/*
 * Gives CABase a concrete layer in which each member it overrides returns a fixed placeholder:
 * null for strings, false for IsCheckOverdue and zero for the ints, while CAClose does nothing. No
 * override reads its arguments or keeps state. Every method carries NoInlining, so the JIT keeps
 * each one as its own call instead of folding it into callers. Subclasses inherit these
 * placeholders and still have to supply the abstract members left open here.
 */
using System.Runtime.CompilerServices;

namespace CaStubs
{
	/// <summary>
	/// Stays abstract because six CABase members are not overridden here: EpClientAxdName,
	/// ZhengShuType, GetProgID, CheckUserPin, GetCerType and CAType. A concrete subclass must
	/// implement all six.
	/// </summary>
	internal abstract class StubCaClient : NorvoBex.CABase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetMACAddr()
		{
			return null;
		}

		/// <summary>
		/// Static and outside the CABase contract, so callers reach it through the class name
		/// without an instance; it returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadConfigText()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetHardDiskID()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCPUID()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsCheckOverdue()
		{
			return default(bool);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCurrentMachineKey()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDeviceNum()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDeviceNumWithLic(string licence)
		{
			return null;
		}

		/// <summary>
		/// Declares no default for the parameter, so calls through a StubCaClient-typed reference
		/// must pass it. Calls through a CABase-typed reference may omit it and get an empty
		/// string, because C# takes optional defaults from the static type at the call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetSignatureInfo(string license)
		{
			return null;
		}

		/// <summary>
		/// Inside this body the name CAType means the int parameter and hides the inherited
		/// CAType() method, so a subclass override that needs the method must write this.CAType().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int CAInit(int CAType)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CAClose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int CertInit(int CertType, string szSignCert, string szEncCert)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertValidDate()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertDN(string WhichDN)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertUnitName()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertSN()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertConext()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertEncrypt()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string SignData(string strData, short nDigest)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetEncryptSK(string strData, string strCertPath)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDecryptSK(string strData)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCertSKID()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetIssuer()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetSealInfo(string ext)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected StubCaClient()
		{
		}
	}
}
