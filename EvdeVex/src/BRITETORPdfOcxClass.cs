/*
 * Declares a managed wrapper for a creatable COM class so .NET code can construct it and call it
 * like an ordinary object. No member has a managed body: each method is an extern whose call the
 * runtime forwards to the underlying COM object, and all state lives in that object rather than in
 * managed fields. Strings cross as BSTRs, and results come back as bools, ints, doubles, strings
 * or nothing, exactly as the COM object produces them. The four events at the end are raised by
 * the COM object through the source interface named on the class, which the runtime connects when
 * a handler is added.
 */
namespace EvdeVex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes "new BRITETORPdfOcxClass()" ask COM to create an instance of
    /// the class registered under that identifier, so construction throws a COMException when
    /// nothing is registered under it, and changing the GUID points the wrapper at a different
    /// class. ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through the implemented interfaces, and TypeLibType 2 is the flag that marks the class as
    /// creatable.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("7575CAA1-472B-41B3-B1BE-1DEE0AC29B05")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("EvdeVex._DHNCAPdfOcxEvents")]
    [TypeLibTypeAttribute(((short)(2)))]
    public class BRITETORPdfOcxClass : _DHNCAPdfOcx, BRITETORPdfOcx, _DHNCAPdfOcxEvents_Event {
        
        /// <summary>
        /// -552 is the standard dispatch identifier for an about box. Every other method uses a
        /// positive identifier from 1 to 60 in declaration order, and each must keep matching the
        /// identifier the COM type assigns, or late-bound calls reach the wrong member.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Takes and returns plain ints with no marshaling attributes, so both arguments go across
        /// by value and the result comes straight back from the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern int sub11(int v1, int v2);
        
        /// <summary>
        /// The three strings are marshaled as BSTRs and copied in only (InAttribute), so nothing
        /// the COM side does to them flows back to the caller, and the bool result is what the
        /// caller checks. SaveAs, LoadFromString and OpenRemoteFile share this same three-string
        /// shape.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern bool Open([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string url, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string username, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string password);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern bool SaveAs([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string url, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string username, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string password);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern bool Close();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern bool ocx_printDocument(bool bFlag);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern bool IsOpened();
        
        /// <summary>
        /// The return is declared as a BSTR, so the runtime converts it to a managed string and
        /// frees the native copy; a null BSTR comes back as null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentFileName();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern int ocx_getCurPageNumber();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        public virtual extern int ocx_getPageCount();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern void GoFirstPage();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern void GoNextPage();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void GoPrevPage();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void GoLastPage();
        
        /// <summary>
        /// Takes the target as an int and reports through the bool result. No range check happens
        /// on the managed side, so an out-of-range number passes unchanged to the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern bool GoPage(int Number);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern bool ocx_getMenuBarVisible();
        
        /// <summary>
        /// The getter and setter here, and those for the tool bar and side bar, are separate
        /// methods with their own identifiers (15 to 20) rather than one property, so each read and
        /// each write is its own call into the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        public virtual extern void ocx_setMenuBarVisible(bool bVisibale);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        public virtual extern bool ocx_getToolBarVisible();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        public virtual extern void ocx_setToolBarVisible(bool bVisibale);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        public virtual extern bool ocx_getSideBarVisible();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        public virtual extern void ocx_setSideBarVisible(bool bVisibale);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        public virtual extern void ocx_zoomLarger();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern void ocx_zoomSmaller();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern void ocx_scaleFitHeight();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        public virtual extern void ocx_scaleFitWidth();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern bool ocx_scaleFitOriginal();
        
        /// <summary>
        /// Position and size go across as four doubles after an int page number. The doubles are
        /// passed as given, with no unit conversion or validation on this side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        public virtual extern bool SingleSign(int pageNumber, double left, double bottom, double width, double height);
        
        /// <summary>
        /// Unlike SingleSign, the pages arrive as one BSTR rather than an int, so any parsing of
        /// that string into page numbers happens inside the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        public virtual extern bool MultiSignByString([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string pageNumbers, double left, double bottom, double width, double height);
        
        /// <summary>
        /// Every numeric argument except mode is a double, including startPageNum and totalCount,
        /// so whole numbers from the caller are widened to double; mode alone is an unsigned int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        public virtual extern bool CrossSignByString(double startPageNum, double totalCount, double width, double height, uint mode, double xPercent, double yPercent, double firstPercent);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        public virtual extern bool TriggerSingleSign();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        public virtual extern bool TriggerMultiSign();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        public virtual extern bool TriggerCrossSign();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(32)]
        public virtual extern bool TriggerKeywordSign();
        
        /// <summary>
        /// Returns a double rather than an integer type, so a caller that needs a count must
        /// convert the result itself.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(33)]
        public virtual extern double ocx_signatureCount();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAllSignatureNumberString();
        
        /// <summary>
        /// GetSignature and Delete take a uint, so a negative int from caller code cannot be passed
        /// without an explicit cast; an unchecked cast of -1, for example, becomes 4294967295.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSignature(uint signatureNumber);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        public virtual extern bool Delete(uint signatureNumber);
        
        /// <summary>
        /// Takes nothing and returns nothing, so the caller gets no result from it. Releasing the
        /// managed wrapper itself is a separate step, done through Marshal.ReleaseComObject or left
        /// to finalization.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(37)]
        public virtual extern void ocx_destory();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(38)]
        public virtual extern bool KeywordSign([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string keyWord, bool bCaseSensitivity);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(39)]
        public virtual extern bool Save();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ocx_getLastErrorMsg();
        
        /// <summary>
        /// HttpInit, AddPostString and Post are three separate calls with no shared managed state;
        /// anything carried from one call to the next is kept inside the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(41)]
        public virtual extern void HttpInit();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(42)]
        public virtual extern void AddPostString([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string name, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string value);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(43)]
        public virtual extern bool Post([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string url, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string filenameInPostForm);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(44)]
        public virtual extern bool SetStampServiceInfo([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrStampUrl, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrStampUser, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrStampPwd);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(45)]
        public virtual extern bool OpenWindow();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(46)]
        public virtual extern bool LoadFromString([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string url, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string username, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string password);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurPdfString();
        
        /// <summary>
        /// The scale is a uint, so a negative value cannot be expressed without a cast.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(48)]
        public virtual extern void ocx_scaleSize(uint scale);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(49)]
        public virtual extern bool OpenRemoteFile([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrRemoteUrl, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string username, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string password);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        public virtual extern void HideMenuItem(int menuItem);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAllSignatureInfo();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(52)]
        public virtual extern bool gotoBookMark([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bookMarkName);
        
        /// <summary>
        /// TriggerSingleSignForMerger, ocx_serverSoftCertSign and splitSign take the same first
        /// three BSTRs, the latter two add a fourth, and mergeSign takes a single BSTR. All of them
        /// report through a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(53)]
        public virtual extern bool TriggerSingleSignForMerger([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string domain, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrID, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string appID);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(54)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getFileID();
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(55)]
        public virtual extern bool ocx_serverSoftCertSign([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string domain, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrID, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string appID, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrPersonAndSealInfo);
        
        /// <summary>
        /// The content length travels as a separate uint beside the BSTR. Nothing in this
        /// declaration ties it to the string's actual length, so the caller must supply a matching
        /// value, and the int result is returned as the COM object produces it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(56)]
        public virtual extern int verifyPDF([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string pdfContent, uint pdfContentLen);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(57)]
        public virtual extern bool splitSign([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string domain, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrID, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string appID, [MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrPersonAndSealInfo);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(58)]
        public virtual extern bool mergeSign([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrSignInfo);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(59)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getSignInfo();
        
        /// <summary>
        /// Like verifyPDF, this returns an int rather than a bool, so callers compare it against
        /// values the COM object defines instead of testing true or false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(60)]
        public virtual extern int verifyCert([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string bstrCert);
        
        /// <summary>
        /// The events are declared extern with no add or remove bodies. Adding a handler makes the
        /// runtime connect to the source interface named on the class, and the COM object then
        /// invokes the handler when it raises the event.
        /// </summary>
        public virtual extern event _DHNCAPdfOcxEvents_AfterSignPdfEventHandler AfterSignPdf;
        public virtual extern event _DHNCAPdfOcxEvents_AfterSavePdfEventHandler AfterSavePdf;
        public virtual extern event _DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler AfterDeleteSignature;
        /// <summary>
        /// AfterLoadOcx, like the other three events, uses a delegate type whose signature must
        /// match the source-interface member it maps to, or the runtime cannot route the event to
        /// the handler.
        /// </summary>
        public virtual extern event _DHNCAPdfOcxEvents_AfterLoadOcxEventHandler AfterLoadOcx;
    }
}
