/*
 * Declares the abstract contract that a derived client must fill in. It covers opening and closing
 * with CAInit and CAClose, loading certificates through CertInit and reading their fields, signing
 * and verifying data, the EncryptSK and DecryptSK pair, and reporting machine and device
 * identifiers. Beside the abstract methods sit two settable properties: a bool layout flag and a
 * string-to-string dictionary. Apart from the constructor and these accessors the class has no
 * method bodies, so every behaviour comes from a subclass.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorvoBex
{
	/// <summary>
	/// Cannot be created directly. A concrete subclass must override all 31 abstract methods, which
	/// is why StubCaClient stays abstract with six still open.
	/// </summary>
	public abstract class CABase
	{
		public bool UseCustomLayOut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Typed as a mutable Dictionary, so any holder of the returned reference can change its
		/// entries. Setting an existing key through the indexer overwrites it, while Add with a
		/// duplicate key throws.
		/// </summary>
		public Dictionary<string, string> ExtInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		private bool useCustomLayOut;
		private Dictionary<string, string> extInfo;

		/// <summary>
		/// Protected, so only constructors of derived classes reach it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CABase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string EpClientAxdName();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string ZhengShuType();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string[] GetProgID();

		/// <summary>
		/// The parameter shares its name with the CAType() method declared below. In an override
		/// body the bare name means the int parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract int CAInit(int CAType);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract void CAClose();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract int CertInit(int CertType, string szSignCert, string szEncCert);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertValidDate();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertDN(string WhichDN);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertUnitName();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertSN();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertConext();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertEncrypt();

		/// <summary>
		/// The empty-string default applies only to calls made through a CABase-typed reference.
		/// Overrides may declare their own default or none, and StubCaClient declares none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetSignatureInfo(string license = "");

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCertSKID();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetMACAddr();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetHardDiskID();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCPUID();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetCurrentMachineKey();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string SignData(string strData, short nDigest);

		/// <summary>
		/// intPort and intSerVerify are short, so a port value above 32767 cannot be passed without
		/// an explicit cast, and that cast wraps it to a negative number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string DataVerifyOnServer(string OrgDate, string Cer, string Ds);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract bool IsCheckOverdue();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract int CheckUserPin(string StrPwd);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract int GetCerType();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetDeviceNum();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetDeviceNumWithLic(string licence);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetEncryptSK(string strData, string strCertPath);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetDecryptSK(string strData);

		/// <summary>
		/// Returns int while CAInit takes an int argument of the same name. A derived class calling
		/// this method from inside CAInit must qualify it as this.CAType().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract int CAType();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetIssuer();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract string GetSealInfo(string ext);
	}
}
