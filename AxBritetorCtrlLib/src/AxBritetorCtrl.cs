/*
 * Hosts a COM ActiveX control, identified by its class id, on a Windows Forms surface and exposes
 * its methods as ordinary .NET calls. Once AxHost has created the native control, it calls
 * AttachInterfaces, which casts the control to _DBritetorCtrl and stores it in ocx. Until that
 * cast succeeds, ocx is null and every public method throws InvalidActiveXStateException instead
 * of calling through. Each public method checks ocx, passes its arguments in the same order, and
 * returns the control's result unchanged, so nothing here interprets, caches or translates a
 * result. CreateSink links an event multicaster to the control's event interface through a
 * connection-point cookie, and DetachSink breaks that link.
 */
namespace AxBritetorCtrlLib
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// Represents an ActiveX control Helper AxHost class which allows 
	/// the ActiveX control to be hosted in a Windows Form.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{990ac2e1-4439-436a-823a-f96855361cb3}")]
	[DesignTimeVisibleAttribute(true)]
	public class AxBritetorCtrl : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed reference to the native control. It is null until AttachInterfaces succeeds, and
		/// it is the single gate that every wrapper method checks before forwarding a call.
		/// </summary>
		private BritetorCtrlLib._DBritetorCtrl ocx=null;
		/// <summary>
		/// Event sink built in CreateSink and handed this host. The control's connection point
		/// calls into this object.
		/// </summary>
		private AxBritetorCtrlEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection-point link between the control and eventMulticaster. It is assigned only when
		/// the connection in CreateSink succeeds, and DetachSink uses it to disconnect.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;


		/// <summary>
		/// Passes the class id to AxHost, which creates the native control from it. This string
		/// must stay identical to the ClsidAttribute above, because both name the same COM class.
		/// </summary>
		public AxBritetorCtrl() : 
				base("990ac2e1-4439-436a-823a-f96855361cb3")
		{
			// Routes AxHost's about-box request to AboutBox below. That method throws
			// InvalidActiveXStateException if the control has not been attached yet.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}


		/// <summary>
		/// Pattern shared by every wrapper in this class: check ocx, then forward. All three
		/// arguments are strings passed by position, so swapping the input and output file names
		/// still compiles but reaches the control swapped.
		/// </summary>
		public virtual string SM2SignEx(string strDN, string strFileName, string strFileNameOut)
		{
			// Casting to object makes this a plain reference test on the interface field. It is
			// true before AttachInterfaces has run, and also after its cast failed.
			if ((object)(this.ocx) == null) 
			{
				// The exception carries the member name and the MethodInvoke kind, so the error
				// names the call that hit an unattached control. The name literal must be updated
				// by hand if the method is renamed.
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The control's string is returned exactly as given. Neither an empty string nor null
			// is treated as a failure at this level.
			string returnValue = this.ocx.SM2SignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Takes no data and returns the control's int as is. Nothing in this wrapper links it to
		/// SM2EncryptFinal, so any required Init-before-Final order is enforced only inside the
		/// control.
		/// </summary>
		public virtual int SM2EncryptInit()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptInit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2EncryptInit();
			return returnValue;
		}
	
		/// <summary>
		/// Pairs by name with SM2EncryptInit. This wrapper keeps no flag, and it forwards Final
		/// even if Init was never called or returned a failure code.
		/// </summary>
		public virtual int SM2EncryptFinal()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptFinal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2EncryptFinal();
			return returnValue;
		}
	
		/// <summary>
		/// Two strings in, one string out. The source data and the certificate are both plain
		/// strings, so their order is the only thing that tells them apart.
		/// </summary>
		public virtual string SM2EncryptEnvelop(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2EncryptEnvelop(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Both paths are handed to the control unchecked. This wrapper touches no file itself, so
		/// a missing or locked file shows up only in what the control returns or throws.
		/// </summary>
		public virtual string SM2EncryptEnvelopEx(string strFileName, string strCertBase64, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2EncryptEnvelopEx(strFileName, strCertBase64, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same Init/Final shape as the encryption pair: no arguments, an int result, and no
		/// ordering checks on this side.
		/// </summary>
		public virtual int SM2DecryptInit()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptInit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2DecryptInit();
			return returnValue;
		}
	
		/// <summary>
		/// Forwarded whether or not SM2DecryptInit was called first, because the wrapper stores
		/// nothing between the two calls.
		/// </summary>
		public virtual int SM2DecryptFinal()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptFinal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2DecryptFinal();
			return returnValue;
		}
	
		/// <summary>
		/// Returns a string, while the file form SM2DecryptEnvelopEx below returns an int, so
		/// callers of the two must check results differently.
		/// </summary>
		public virtual string SM2DecryptEnvelop(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2DecryptEnvelop(strEnvelop);
			return returnValue;
		}
	
		/// <summary>
		/// Input path first, then output path. The int result is passed back unchanged, and this
		/// wrapper gives no meaning to its values.
		/// </summary>
		public virtual int SM2DecryptEnvelopEx(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2DecryptEnvelopEx(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// GM-prefixed counterpart of SM2DecryptEnvelop with the same signature. Choosing one over
		/// the other changes only which control method is invoked.
		/// </summary>
		public virtual string GMSM2DecryptEnvelop(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2DecryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2DecryptEnvelop(strEnvelop);
			return returnValue;
		}
	
		/// <summary>
		/// Same two-string shape as SM2EncryptEnvelop and EncryptEnvelop. The wrapper picks the
		/// control method purely by name, and the three calls share no code.
		/// </summary>
		public virtual string GMSM2EncryptEnvelop(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2EncryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2EncryptEnvelop(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// The file form here returns an int, while the encrypting file form GMSM2EncryptEnvelopEx
		/// returns a string.
		/// </summary>
		public virtual int GMSM2DecryptEnvelopEx(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2DecryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.GMSM2DecryptEnvelopEx(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// The three strings are input file, certificate and output file, with the certificate
		/// between the two paths. The decrypting file forms take just the two paths.
		/// </summary>
		public virtual string GMSM2EncryptEnvelopEx(string strFileName, string strCertBase64, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2EncryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2EncryptEnvelopEx(strFileName, strCertBase64, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Takes one envelope string and returns a string. Its file form,
		/// GMSM2VerifySignedEnvelopEx, returns an int instead.
		/// </summary>
		public virtual string GMSM2VerifySignedEnvelop(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2VerifySignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2VerifySignedEnvelop(strEnvelop);
			return returnValue;
		}
	
		/// <summary>
		/// Argument order is strDN, certificate, data. This matches CreateSignedEnvelop, so a call
		/// can move between the two without reordering.
		/// </summary>
		public virtual string GMSM2CreateSignedEnvelop(string strDN, string strCertBase64, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2CreateSignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2CreateSignedEnvelop(strDN, strCertBase64, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Forwards the input and output paths and returns the control's int unchanged.
		/// </summary>
		public virtual int GMSM2VerifySignedEnvelopEx(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2VerifySignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.GMSM2VerifySignedEnvelopEx(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Four strings forwarded by position. Any reordering at a call site goes unnoticed by the
		/// compiler and reaches the control as written.
		/// </summary>
		public virtual string GMSM2CreateSignedEnvelopEx(string strDN, string strCertBase64, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2CreateSignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2CreateSignedEnvelopEx(strDN, strCertBase64, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// strDN comes first and the data second, the same order used by sign calls such as
		/// GMSM2Sign.
		/// </summary>
		public virtual string GetHash(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHash", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetHash(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Same (strDN, strSrcData) shape as SM2Sign and GMSM2Sign. Only the control method that is
		/// called differs.
		/// </summary>
		public virtual string SM2SignForLoginIn(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignForLoginIn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2SignForLoginIn(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// The PIN goes first here. CTICheckUkeyPin takes the key number first and the PIN second,
		/// so keep the orders straight when moving between them.
		/// </summary>
		public virtual int CheckUkey(string strPIN, string strDN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckUkey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CheckUkey(strPIN, strDN);
			return returnValue;
		}
	
		/// <summary>
		/// Arguments are signed data, signed-file path, file path and certificate, in that order.
		/// VerifySignEx and SM2VerifySignEx share this exact parameter list.
		/// </summary>
		public virtual int GMSM2VerifySignEx(string strSignedData, string strFileNameSigned, string strFileName, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2VerifySignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.GMSM2VerifySignEx(strSignedData, strFileNameSigned, strFileName, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Signature first, then source data, then certificate. The int comes back unchanged.
		/// </summary>
		public virtual int GMSM2VerifySign(string strSignData, string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2VerifySign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.GMSM2VerifySign(strSignData, strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same (strDN, input path, output path) list as SM2SignEx, DetachSignEx and AttachSignEx.
		/// </summary>
		public virtual string GMSM2SignEx(string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2SignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2SignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Two strings in, one string out. A null or empty result is returned as is rather than
		/// treated as an error.
		/// </summary>
		public virtual string GMSM2Sign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2Sign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2Sign(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// The last two strings are a location and a file name, forwarded untouched. This wrapper
		/// neither combines nor checks them.
		/// </summary>
		public virtual string GetGMSealPicFromDev(string strCertSN, string strFileaddr, string fileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGMSealPicFromDev", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetGMSealPicFromDev(strCertSN, strFileaddr, fileName);
			return returnValue;
		}
	
		/// <summary>
		/// Keyed by certificate serial and returns a string. It has the same signature as
		/// BRITETOR_ReadSealPicBase64FromKeyByCertSN.
		/// </summary>
		public virtual string GetGMSealPicBase64FromDev(string strCertSN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGMSealPicBase64FromDev", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetGMSealPicBase64FromDev(strCertSN);
			return returnValue;
		}
	
		/// <summary>
		/// Takes no arguments, so its result depends only on the control's own state at the time of
		/// the call.
		/// </summary>
		public virtual string GetUselist()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUselist", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetUselist();
			return returnValue;
		}
	
		/// <summary>
		/// Same (strDN, strSrcData) signature as GMSM2Sign. The two are told apart only by the
		/// control method called.
		/// </summary>
		public virtual string GMSM2Signhash(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2Signhash", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2Signhash(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Both arguments are named as base64, but the wrapper does no encoding or decoding.
		/// Callers must encode before calling and decode the result themselves.
		/// </summary>
		public virtual string SM2Encrypt(string randomBase64, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2Encrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2Encrypt(randomBase64, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Takes the kind of string SM2Encrypt returns and passes the result straight through, so
		/// any decoding is left to the caller.
		/// </summary>
		public virtual string SM2Decrypt(string strEncryptDataBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2Decrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2Decrypt(strEncryptDataBase64);
			return returnValue;
		}
	
		/// <summary>
		/// One certificate string in, one string out. The wrapper does not parse the certificate.
		/// </summary>
		public virtual string PubCertToPubKey(string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PubCertToPubKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.PubCertToPubKey(strCertBase64);
			return returnValue;
		}

		/// <summary>
		/// The argument is named as base64 file data, not a path. Nothing here reads a file, so the
		/// caller must supply the encoded content.
		/// </summary>
		public virtual string GetMD5Base64(string strFileDataBase64)
		{
			if ((object)(this.ocx) == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMD5Base64", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetMD5Base64(strFileDataBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Takes a bare path and returns an int. The path is not checked before it is forwarded.
		/// </summary>
		public virtual int CheckFile(string strFilePath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CheckFile(strFilePath);
			return returnValue;
		}
	
		/// <summary>
		/// Adds the PIN in front of SM2Sign's (strDN, strSrcData) list.
		/// </summary>
		public virtual string SM2SignForPIN(string strPIN, string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignForPIN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2SignForPIN(strPIN, strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Applies the same PIN-first pattern to the file form: PIN, then strDN, input path and
		/// output path.
		/// </summary>
		public virtual string SM2SignExForPIN(string strPIN, string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignExForPIN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2SignExForPIN(strPIN, strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Pairs by name with SM2VerifyDetachSign, which takes the signature back together with the
		/// same source data.
		/// </summary>
		public virtual string SM2DetachSign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DetachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2DetachSign(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Takes the signature before the source data. The int result is not interpreted here.
		/// </summary>
		public virtual int SM2VerifyDetachSign(string strSignedData, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2VerifyDetachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2VerifyDetachSign(strSignedData, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Pairs by name with SM2VerifyAttachSign, which takes only the signed data.
		/// </summary>
		public virtual string SM2AttachSign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2AttachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2AttachSign(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Takes a single argument. Any link to a later GetAttachedSignSource call exists only
		/// inside the control.
		/// </summary>
		public virtual int SM2VerifyAttachSign(string strSignedData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2VerifyAttachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2VerifyAttachSign(strSignedData);
			return returnValue;
		}
	
		/// <summary>
		/// strDN, input path, output path. The string result is returned unchanged.
		/// </summary>
		public virtual string SM2DetachSignEx(string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DetachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2DetachSignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Spelled "Detached", while the string form above is SM2VerifyDetachSign. Renaming either
		/// one means updating its exception literal as well.
		/// </summary>
		public virtual int SM2VerifyDetachedSignEx(string strSignedData, string strFileNameDetached, string strFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2VerifyDetachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2VerifyDetachedSignEx(strSignedData, strFileNameDetached, strFileName);
			return returnValue;
		}
	
		/// <summary>
		/// Same three-string file form as SM2DetachSignEx.
		/// </summary>
		public virtual string SM2AttachSignEx(string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2AttachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2AttachSignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// One path in, int out, with no check on the path.
		/// </summary>
		public virtual int SM2VerifyAttachedSignEx(string strFileNameAttached)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2VerifyAttachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2VerifyAttachedSignEx(strFileNameAttached);
			return returnValue;
		}
	
		/// <summary>
		/// The int algHash sits between two strings and is forwarded without a range check, so any
		/// value reaches the control.
		/// </summary>
		public virtual string SignHash(string strSN, int algHash, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SignHash", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SignHash(strSN, algHash, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// ukeyNumber first, PIN second. The control's int comes back unchanged.
		/// </summary>
		public virtual int CTICheckUkeyPin(string ukeyNumber, string pinCheck)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTICheckUkeyPin", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CTICheckUkeyPin(ukeyNumber, pinCheck);
			return returnValue;
		}
	
		/// <summary>
		/// Same (ukeyNumber, pin) order as CTICheckUkeyPin.
		/// </summary>
		public virtual int CTIUnlockUkeyPin(string ukeyNumber, string pinUnlock)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTIUnlockUkeyPin", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CTIUnlockUkeyPin(ukeyNumber, pinUnlock);
			return returnValue;
		}
	
		/// <summary>
		/// The one wrapper with no result. It is also the target of the delegate registered in the
		/// constructor, so an about-box request made before attachment throws here.
		/// </summary>
		public virtual void AboutBox()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AboutBox();
		}
	
		/// <summary>
		/// nType is forwarded without any range check.
		/// </summary>
		public virtual int SetCertChooseType(int nType)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCertChooseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SetCertChooseType(nType);
			return returnValue;
		}
	
		/// <summary>
		/// Seven strings: the list SetCert takes plus strAlg at the end. Because all of them are
		/// strings, a misplaced argument still compiles.
		/// </summary>
		public virtual int SetCertEx(string strCertType, string strDN, string strSN, string strEmail, string strDNIssuer, string strCertBase64, string strAlg)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCertEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SetCertEx(strCertType, strDN, strSN, strEmail, strDNIssuer, strCertBase64, strAlg);
			return returnValue;
		}
	
		/// <summary>
		/// Passes through an int selector and an OID string, with no check on either.
		/// </summary>
		public virtual string GetCertInfo(int nInfoType, string strOID)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCertInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetCertInfo(nInfoType, strOID);
			return returnValue;
		}
	
		/// <summary>
		/// The sign type comes before the encryption type. Both strings are forwarded as given.
		/// </summary>
		public virtual int SetAlgorithm(string strSignType, string strEncType)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SetAlgorithm(strSignType, strEncType);
			return returnValue;
		}
	
		/// <summary>
		/// The six-string form of SetCertEx, without the trailing strAlg.
		/// </summary>
		public virtual int SetCert(string strCertType, string strDN, string strSN, string strEmail, string strDNIssuer, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SetCert(strCertType, strDN, strSN, strEmail, strDNIssuer, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same (strDN, strSrcData) list as SM2DetachSign.
		/// </summary>
		public virtual string DetachSign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.DetachSign(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Signature first, then source data, the same order as SM2VerifyDetachSign.
		/// </summary>
		public virtual int VerifyDetachedSign(string strSignedData, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifyDetachedSign(strSignedData, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Same (strDN, strSrcData) list as SM2AttachSign.
		/// </summary>
		public virtual string AttachSign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.AttachSign(strDN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Takes only the signed data, like SM2VerifyAttachSign.
		/// </summary>
		public virtual int VerifyAttachedSign(string strSignedData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifyAttachedSign(strSignedData);
			return returnValue;
		}

		/// <summary>
		/// Keyed by strSN rather than strDN, unlike DetachSign and AttachSign.
		/// </summary>
		public virtual string Sign(string strSN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.Sign(strSN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Signed data, source data, certificate: the same order as GMSM2VerifySign and SM2Verify.
		/// </summary>
		public virtual int VerifySign(string strSignedData, string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifySign(strSignedData, strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same shape as SM2EncryptEnvelop and GMSM2EncryptEnvelop.
		/// </summary>
		public virtual string EncryptEnvelop(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.EncryptEnvelop(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Returns a string, while DecryptEnvelopEx returns an int.
		/// </summary>
		public virtual string DecryptEnvelop(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.DecryptEnvelop(strEnvelop);
			return returnValue;
		}
	
		/// <summary>
		/// Takes only the data. No strDN is passed, unlike SM2SignEx.
		/// </summary>
		public virtual string SM2SignEx2(string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignEx2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2SignEx2(strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Same argument order as GMSM2VerifySign.
		/// </summary>
		public virtual int SM2Verify(string strSignData, string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2Verify", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2Verify(strSignData, strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// size is an int forwarded without checks, so zero or negative values reach the control as
		/// given.
		/// </summary>
		public virtual string GenRandom(int size)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GenRandom", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GenRandom(size);
			return returnValue;
		}
	
		/// <summary>
		/// Despite the Ex2 suffix, this takes data and certificate strings rather than the file
		/// paths the Ex forms take.
		/// </summary>
		public virtual string SM2EncryptEnvelopEx2(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptEnvelopEx2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2EncryptEnvelopEx2(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Takes one envelope string and returns a string, unlike SM2DecryptEnvelopEx with its two
		/// paths and int result.
		/// </summary>
		public virtual string SM2DecryptEnvelopEx2(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptEnvelopEx2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2DecryptEnvelopEx2(strEnvelop);
			return returnValue;
		}

		/// <summary>
		/// Input path, certificate, output path, with the certificate between the paths as in
		/// SM2EncryptEnvelopEx.
		/// </summary>
		public virtual string EncryptEnvelopEx(string strFileName, string strCertBase64, string strFileNameOut)
		{
			if ((object)(this.ocx) == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.EncryptEnvelopEx(strFileName, strCertBase64, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Input and output paths in, int out.
		/// </summary>
		public virtual int DecryptEnvelopEx(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.DecryptEnvelopEx(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same parameter list as SM2DetachSignEx.
		/// </summary>
		public virtual string DetachSignEx(string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.DetachSignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same parameter list as SM2VerifyDetachedSignEx.
		/// </summary>
		public virtual int VerifyDetachedSignEx(string strSignedData, string strFileNameDetached, string strFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifyDetachedSignEx(strSignedData, strFileNameDetached, strFileName);
			return returnValue;
		}
	
		/// <summary>
		/// Same parameter list as SM2AttachSignEx.
		/// </summary>
		public virtual string AttachSignEx(string strDN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.AttachSignEx(strDN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// One path in, int out.
		/// </summary>
		public virtual int VerifyAttachedSignEx(string strFileNameAttached)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifyAttachedSignEx(strFileNameAttached);
			return returnValue;
		}
	
		/// <summary>
		/// The first argument is strSN rather than strDN.
		/// </summary>
		public virtual string SignEx(string strSN, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SignEx(strSN, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same four-string list as GMSM2VerifySignEx.
		/// </summary>
		public virtual int VerifySignEx(string strSignedData, string strFileNameSigned, string strFileName, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifySignEx(strSignedData, strFileNameSigned, strFileName, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Takes two paths and no identity string, like SM2SignEx2.
		/// </summary>
		public virtual string SM2SignEx3(string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignEx3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2SignEx3(strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same four-string list as VerifySignEx.
		/// </summary>
		public virtual int SM2VerifySignEx(string strSignedData, string strFileNameSigned, string strFileName, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2VerifySignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2VerifySignEx(strSignedData, strFileNameSigned, strFileName, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Ex3 file form with the certificate between the paths, like SM2EncryptEnvelopEx.
		/// </summary>
		public virtual string SM2EncryptEnvelopEx3(string strFileName, string strCertBase64, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2EncryptEnvelopEx3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2EncryptEnvelopEx3(strFileName, strCertBase64, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Same (input, output) path shape as SM2DecryptEnvelopEx.
		/// </summary>
		public virtual int SM2DecryptEnvelopEx3(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2DecryptEnvelopEx3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2DecryptEnvelopEx3(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// The wrapper keeps no error state of its own, so the code reported here comes entirely
		/// from the control.
		/// </summary>
		public virtual int GetErrorCode()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.GetErrorCode();
			return returnValue;
		}
	
		/// <summary>
		/// String counterpart of GetErrorCode. Nothing is cached here, so each call asks the
		/// control again.
		/// </summary>
		public virtual string GetErrorMessage()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetErrorMessage();
			return returnValue;
		}
	
		/// <summary>
		/// The second argument is forwarded as given. The wrapper neither keeps it nor clears it.
		/// </summary>
		public virtual string LoadSealFromKey(string strSN, string pPwd)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadSealFromKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.LoadSealFromKey(strSN, pPwd);
			return returnValue;
		}
	
		/// <summary>
		/// nType is uint, the only unsigned parameter in this class. A negative int at a call site
		/// needs an explicit cast to compile.
		/// </summary>
		public virtual string GetBmpFromSealData(string strEncSeal, uint nType)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBmpFromSealData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetBmpFromSealData(strEncSeal, nType);
			return returnValue;
		}
	
		/// <summary>
		/// Same (strSN, strSrcData) list as Sign.
		/// </summary>
		public virtual string SignSeal(string strSN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SignSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SignSeal(strSN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// Signed data first, then source data.
		/// </summary>
		public virtual int VerifySeal(string strSignedData, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifySeal(strSignedData, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// lVerifyRet is forwarded as the caller supplies it. This wrapper does not tie it to the
		/// result of any earlier call.
		/// </summary>
		public virtual string GetSeal(string strSealData, int lVerifyRet)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetSeal(strSealData, lVerifyRet);
			return returnValue;
		}
	
		/// <summary>
		/// SM2-suffixed twin of SignSeal with an identical signature.
		/// </summary>
		public virtual string SignSealForSM2(string strSN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SignSealForSM2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SignSealForSM2(strSN, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// SM2-suffixed twin of VerifySeal with an identical signature.
		/// </summary>
		public virtual int VerifySealForSM2(string strSignedData, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySealForSM2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifySealForSM2(strSignedData, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// SM2-suffixed twin of GetSeal with an identical signature.
		/// </summary>
		public virtual string GetSealForSM2(string strSealData, int lVerifyRet)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealForSM2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetSealForSM2(strSealData, lVerifyRet);
			return returnValue;
		}
	
		/// <summary>
		/// Passes no arguments, so its result can depend only on state kept inside the control from
		/// earlier calls.
		/// </summary>
		public virtual string GetAttachedSignSource()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAttachedSignSource", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetAttachedSignSource();
			return returnValue;
		}
	
		/// <summary>
		/// One string in, int out.
		/// </summary>
		public virtual int CheckPfxCertInIE(string strCertCN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckPfxCertInIE", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CheckPfxCertInIE(strCertCN);
			return returnValue;
		}
	
		/// <summary>
		/// Certificate serial first, then the auth code.
		/// </summary>
		public virtual int PfxCertDownLoad(string strCertSN, string strAuthCode)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxCertDownLoad", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.PfxCertDownLoad(strCertSN, strAuthCode);
			return returnValue;
		}
	
		/// <summary>
		/// The int flag is forwarded without any range check.
		/// </summary>
		public virtual int MakeSeal(string strCorName, string strPath, int flag)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.MakeSeal(strCorName, strPath, flag);
			return returnValue;
		}
	
		/// <summary>
		/// No arguments; the control's int is returned unchanged.
		/// </summary>
		public virtual int CheckCA()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckCA", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CheckCA();
			return returnValue;
		}
	
		/// <summary>
		/// Adds filePath after PfxCertDownLoad's two arguments.
		/// </summary>
		public virtual int PfxCertDownLoadEx(string strCertSN, string strAuthCode, string filePath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxCertDownLoadEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.PfxCertDownLoadEx(strCertSN, strAuthCode, filePath);
			return returnValue;
		}
	
		/// <summary>
		/// One path in, with no check on the path.
		/// </summary>
		public virtual int PfxCertInstallIE(string strPfxCertPath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxCertInstallIE", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.PfxCertInstallIE(strPfxCertPath);
			return returnValue;
		}
	
		/// <summary>
		/// One path in, int out.
		/// </summary>
		public virtual int PfxTimeValidity(string pfxCertPath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxTimeValidity", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.PfxTimeValidity(pfxCertPath);
			return returnValue;
		}
	
		/// <summary>
		/// No arguments; the string result is passed through.
		/// </summary>
		public virtual string PfxCreateRSAP10()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxCreateRSAP10", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.PfxCreateRSAP10();
			return returnValue;
		}
	
		/// <summary>
		/// One string in; the wrapper does not decode it.
		/// </summary>
		public virtual int MakePfxAndInstall(string p7Base64Encode)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakePfxAndInstall", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.MakePfxAndInstall(p7Base64Encode);
			return returnValue;
		}
	
		/// <summary>
		/// Pfx-prefixed counterpart of GetErrorCode. They are separate control methods, and this
		/// wrapper does not merge their results.
		/// </summary>
		public virtual int PfxGetErrorCode()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxGetErrorCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.PfxGetErrorCode();
			return returnValue;
		}
	
		/// <summary>
		/// Pfx-prefixed counterpart of GetErrorMessage, also forwarded without caching.
		/// </summary>
		public virtual string PfxGetErrorMessage()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxGetErrorMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.PfxGetErrorMessage();
			return returnValue;
		}
	
		/// <summary>
		/// The type string is forwarded unchecked.
		/// </summary>
		public virtual string PfxCreateP10(string type)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxCreateP10", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.PfxCreateP10(type);
			return returnValue;
		}
	
		/// <summary>
		/// The JSON arrives as a raw string. Nothing here parses or validates it.
		/// </summary>
		public virtual string PfxSaveCert(string jsonStr)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PfxSaveCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.PfxSaveCert(jsonStr);
			return returnValue;
		}
		
		/// <summary>
		/// Forwards a title string and returns the control's int.
		/// </summary>
		public virtual int NotifyHCTFlush(string processTitleName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NotifyHCTFlush", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.NotifyHCTFlush(processTitleName);
			return returnValue;
		}
	
		/// <summary>
		/// Data string in, string out.
		/// </summary>
		public virtual string CTI_SM3HashData(string inData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTI_SM3HashData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CTI_SM3HashData(inData);
			return returnValue;
		}
	
		/// <summary>
		/// Takes a file path; this wrapper does not open or check the file.
		/// </summary>
		public virtual string CTI_SM3HashFile(string sInFilePath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTI_SM3HashFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CTI_SM3HashFile(sInFilePath);
			return returnValue;
		}
	
		/// <summary>
		/// srcLen travels separately from srcData, and this wrapper neither computes it nor checks
		/// it. For example, for "abc" the caller must pass 3 to keep them consistent.
		/// </summary>
		public virtual int CTI_WriteFileToKey(string certSN, string srcData, int srcLen, string fileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTI_WriteFileToKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CTI_WriteFileToKey(certSN, srcData, srcLen, fileName);
			return returnValue;
		}
	
		/// <summary>
		/// Takes certSN and fileName, the same identifiers CTI_WriteFileToKey uses.
		/// </summary>
		public virtual string CTI_ReadFileFromKey(string certSN, string fileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTI_ReadFileFromKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CTI_ReadFileFromKey(certSN, fileName);
			return returnValue;
		}
	
		/// <summary>
		/// strDN first, then the file path.
		/// </summary>
		public virtual string GetFileHashByCert(string strDN, string sInFilePath)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFileHashByCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetFileHashByCert(strDN, sInFilePath);
			return returnValue;
		}
	
		/// <summary>
		/// Six strings forwarded in order, URL first and encoding last. The URL is not validated
		/// here.
		/// </summary>
		public virtual int DoPostVerify(string szURL, string appcode, string sourcedata, string signdata, string signcert, string szEncoding)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DoPostVerify", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.DoPostVerify(szURL, appcode, sourcedata, signdata, signcert, szEncoding);
			return returnValue;
		}
	
		/// <summary>
		/// Same signature as GetGMSealPicBase64FromDev.
		/// </summary>
		public virtual string BRITETOR_ReadSealPicBase64FromKeyByCertSN(string strCertSN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BRITETOR_ReadSealPicBase64FromKeyByCertSN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.BRITETOR_ReadSealPicBase64FromKeyByCertSN(strCertSN);
			return returnValue;
		}
	
		/// <summary>
		/// No arguments; the string result is passed through.
		/// </summary>
		public virtual string GetInKeyTypeName()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInKeyTypeName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetInKeyTypeName();
			return returnValue;
		}
	
		/// <summary>
		/// Same argument order as GMSM2CreateSignedEnvelop.
		/// </summary>
		public virtual string CreateSignedEnvelop(string strDN, string strCertBase64, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CreateSignedEnvelop(strDN, strCertBase64, strSrcData);
			return returnValue;
		}
	
		/// <summary>
		/// One envelope string in, string out.
		/// </summary>
		public virtual string VerifySignedEnvelop(string strEnvelop)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.VerifySignedEnvelop(strEnvelop);
			return returnValue;
		}
	
		/// <summary>
		/// Four strings forwarded by position, matching GMSM2CreateSignedEnvelopEx.
		/// </summary>
		public virtual string CreateSignedEnvelopEx(string strDN, string strCertBase64, string strFileName, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CreateSignedEnvelopEx(strDN, strCertBase64, strFileName, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// Two paths in, int out.
		/// </summary>
		public virtual int VerifySignedEnvelopEx(string strFileNameIn, string strFileNameOut)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.VerifySignedEnvelopEx(strFileNameIn, strFileNameOut);
			return returnValue;
		}
	
		/// <summary>
		/// strDN is passed only here. SM2SignFinal takes no arguments, and nothing in this wrapper
		/// carries strDN between the two calls.
		/// </summary>
		public virtual int SM2SignInit(string strDN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignInit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2SignInit(strDN);
			return returnValue;
		}
	
		/// <summary>
		/// Forwarded whether or not SM2SignInit ran or succeeded.
		/// </summary>
		public virtual int SM2SignFinal()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2SignFinal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.SM2SignFinal();
			return returnValue;
		}
	
		/// <summary>
		/// Same signature as GenRandom, with size forwarded unchecked.
		/// </summary>
		public virtual string GenRandomEx(int size)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GenRandomEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GenRandomEx(size);
			return returnValue;
		}
	
		/// <summary>
		/// Both arguments are named as base64, but no conversion happens here.
		/// </summary>
		public virtual string DESCbcEncrypt(string randomBase64, string strSrcDataBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DESCbcEncrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.DESCbcEncrypt(randomBase64, strSrcDataBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same argument order as DESCbcEncrypt: the key-named string first, then the data.
		/// </summary>
		public virtual string DESCbcDecrypt(string randomBase64, string strEncryptDataBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DESCbcDecrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.DESCbcDecrypt(randomBase64, strEncryptDataBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same two-string shape as SM2Encrypt.
		/// </summary>
		public virtual string RSAEncrypt(string randomBase64, string strPubKeyBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RSAEncrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.RSAEncrypt(randomBase64, strPubKeyBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Same one-string shape as SM2Decrypt.
		/// </summary>
		public virtual string RSADecrypt(string strEncryptDataBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RSADecrypt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.RSADecrypt(strEncryptDataBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Key, input path, output path; returns an int.
		/// </summary>
		public virtual int DESCbcEncryptEx(string keyBase64, string inFileName, string outFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DESCbcEncryptEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.DESCbcEncryptEx(keyBase64, inFileName, outFileName);
			return returnValue;
		}
	
		/// <summary>
		/// Same order as DESCbcEncryptEx, so a round trip changes only the paths.
		/// </summary>
		public virtual int DESCbcDecryptEx(string keyBase64, string inFileName, string outFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DESCbcDecryptEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.DESCbcDecryptEx(keyBase64, inFileName, outFileName);
			return returnValue;
		}
	
		/// <summary>
		/// Same (key, input, output) list as DESCbcEncryptEx.
		/// </summary>
		public virtual int EncryptAesFile(string keyBase64, string inFileName, string outFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptAesFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.EncryptAesFile(keyBase64, inFileName, outFileName);
			return returnValue;
		}

		/// <summary>
		/// Same list as EncryptAesFile, with the paths in the same order.
		/// </summary>
		public virtual int DecryptAesFile(string keyBase64, string inFileName, string outFileName)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptAesFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.DecryptAesFile(keyBase64, inFileName, outFileName);
			return returnValue;
		}
	
		/// <summary>
		/// Same shape as GMSM2EncryptEnvelop.
		/// </summary>
		public virtual string GMSM2SoftEncryptEnvelop(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GMSM2SoftEncryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GMSM2SoftEncryptEnvelop(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// The data comes before the certificate here, whereas GetHash puts strDN before the data.
		/// </summary>
		public virtual string GetSM3HashByCert(string strSrcData, string strCertBase64)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSM3HashByCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetSM3HashByCert(strSrcData, strCertBase64);
			return returnValue;
		}
	
		/// <summary>
		/// Keyed by certificate serial; the string result is returned unchanged.
		/// </summary>
		public virtual string CTIReadGMSealData(string certSN)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTIReadGMSealData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.CTIReadGMSealData(certSN);
			return returnValue;
		}
	
		/// <summary>
		/// No arguments; the string result is passed through.
		/// </summary>
		public virtual string GetHCTVersion()
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHCTVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.GetHCTVersion();
			return returnValue;
		}
	
		/// <summary>
		/// The int is returned unchanged. This wrapper does no version comparison of its own.
		/// </summary>
		public virtual int CompareHCTVersion(string versionCompare)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CompareHCTVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int returnValue = this.ocx.CompareHCTVersion(versionCompare);
			return returnValue;
		}
	
		/// <summary>
		/// Same signature as GMSM2Sign.
		/// </summary>
		public virtual string SM2Sign(string strDN, string strSrcData)
		{
			if ((object)(this.ocx) == null) 
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SM2Sign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string returnValue = this.ocx.SM2Sign(strDN, strSrcData);
			return returnValue;
		}

		/// <summary>
		/// Internal callback function. Called when the sink is initially
		///	created.
		/// </summary>
		protected override void CreateSink()
		{
			// Create the sink, and connect it to the ActiveX control.
			try
			{
				// Created before the cookie because the connection needs an existing sink object.
				// If the cookie step then throws, the multicaster stays assigned but unconnected.
				this.eventMulticaster = new AxBritetorCtrlEventMulticaster(this);
				// Connects the sink to the control's _DBritetorCtrlEvents interface. If this
				// throws, cookie stays unassigned and the control works without events.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(BritetorCtrlLib._DBritetorCtrlEvents));
			}
			catch (System.Exception )
			{
			}
		}

		/// <summary>
		/// Internal callback function. Called when the sink needs to be shutdown.
		/// </summary>
		protected override void DetachSink()
		{
			
			// Disconnect the sink.
			try 
			{
				// If CreateSink failed, cookie is null and this call throws
				// NullReferenceException, which the catch absorbs, so detaching never throws
				// outward.
				this.cookie.Disconnect();
			}
			catch ( System.Exception )
			{
			}
		}
		
		/// <summary>
		/// Called when the native activex control is created. Used to 
		/// cast the ocx to a specific interface type.
		/// </summary>
		protected override void AttachInterfaces()
		{
			// Attach to the ocx.
			try 
			{
				// A failed cast is swallowed and leaves ocx null. Every wrapper then throws
				// InvalidActiveXStateException instead of the cast error.
				this.ocx = (BritetorCtrlLib._DBritetorCtrl)this.GetOcx();
			} 
			catch ( System.Exception )
			{		
			}	
		}

		
	}
}
