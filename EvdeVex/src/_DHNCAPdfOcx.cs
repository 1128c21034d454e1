/*
 * Declares, for .NET callers, the dispatch interface of a COM control that opens, pages through,
 * zooms, signs, saves and posts PDF documents. Because the interface is ComImport and
 * InterfaceIsIDispatch, every call goes through IDispatch::Invoke using the member's DispId. The
 * DispId numbers, not the order of declaration, must match the control's type library. Strings
 * cross the boundary as BSTRs, and most operations report their outcome as a bool.
 */
namespace EvdeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface ID requested when a control object is cast to this type, so
    /// changing it makes that cast fail.
    /// </summary>
    [ComImport, Guid("3A59B501-2943-4A67-9D01-24C9F4E37A12"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHNCAPdfOcx
    {
        /// <summary>
        /// -552 is the standard dispatch ID reserved for a control's About box, which is why it
        /// sits outside the 1 to 60 run used by every other member.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        /// <summary>
        /// Both int arguments and the int result pass by value as 32-bit integers in the dispatch
        /// call.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int sub11(int v1, int v2);
        /// <summary>
        /// Open, SaveAs, LoadFromString and OpenRemoteFile all take the same url, username and
        /// password triple. A null managed string is passed as a null BSTR rather than an empty
        /// one.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Open([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SaveAs([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Close();
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_printDocument(bool bFlag);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsOpened();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentFileName();
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ocx_getCurPageNumber();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ocx_getPageCount();
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoFirstPage();
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoNextPage();
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoPrevPage();
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoLastPage();
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GoPage(int Number);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_getMenuBarVisible();
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_setMenuBarVisible(bool bVisibale);
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_getToolBarVisible();
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_setToolBarVisible(bool bVisibale);
        [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_getSideBarVisible();
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_setSideBarVisible(bool bVisibale);
        [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_zoomLarger();
        [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_zoomSmaller();
        [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_scaleFitHeight();
        [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_scaleFitWidth();
        /// <summary>
        /// ocx_scaleFitOriginal returns a bool, while the zoom and fit calls just above it return
        /// void.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_scaleFitOriginal();
        [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SingleSign(int pageNumber, double left, double bottom, double width, double height);
        [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool MultiSignByString([MarshalAs(UnmanagedType.BStr)] string pageNumbers, double left, double bottom, double width, double height);
        [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CrossSignByString(double startPageNum, double totalCount, double width, double height, uint mode, double xPercent, double yPercent, double firstPercent);
        [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool TriggerSingleSign();
        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool TriggerMultiSign();
        [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool TriggerCrossSign();
        [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool TriggerKeywordSign();
        [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double ocx_signatureCount();
        [DispId(34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllSignatureNumberString();
        [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSignature(uint signatureNumber);
        /// <summary>
        /// GetSignature and Delete take an unsigned signature number, so a negative int has to be
        /// cast explicitly before it can be passed.
        /// </summary>
        [DispId(36), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Delete(uint signatureNumber);
        [DispId(37), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_destory();
        [DispId(38), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool KeywordSign([MarshalAs(UnmanagedType.BStr)] string keyWord, bool bCaseSensitivity);
        [DispId(39), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Save();
        [DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ocx_getLastErrorMsg();
        [DispId(41), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void HttpInit();
        [DispId(42), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddPostString([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(43), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Post([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string filenameInPostForm);
        [DispId(44), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetStampServiceInfo([MarshalAs(UnmanagedType.BStr)] string bstrStampUrl, [MarshalAs(UnmanagedType.BStr)] string bstrStampUser, [MarshalAs(UnmanagedType.BStr)] string bstrStampPwd);
        [DispId(45), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool OpenWindow();
        [DispId(46), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromString([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(47), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurPdfString();
        [DispId(48), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ocx_scaleSize(uint scale);
        [DispId(49), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool OpenRemoteFile([MarshalAs(UnmanagedType.BStr)] string bstrRemoteUrl, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void HideMenuItem(int menuItem);
        [DispId(51), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllSignatureInfo();
        [DispId(52), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool gotoBookMark([MarshalAs(UnmanagedType.BStr)] string bookMarkName);
        [DispId(53), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool TriggerSingleSignForMerger([MarshalAs(UnmanagedType.BStr)] string domain, [MarshalAs(UnmanagedType.BStr)] string bstrID, [MarshalAs(UnmanagedType.BStr)] string appID);
        [DispId(54), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getFileID();
        [DispId(55), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ocx_serverSoftCertSign([MarshalAs(UnmanagedType.BStr)] string domain, [MarshalAs(UnmanagedType.BStr)] string bstrID, [MarshalAs(UnmanagedType.BStr)] string appID, [MarshalAs(UnmanagedType.BStr)] string bstrPersonAndSealInfo);
        [DispId(56), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int verifyPDF([MarshalAs(UnmanagedType.BStr)] string pdfContent, uint pdfContentLen);
        [DispId(57), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool splitSign([MarshalAs(UnmanagedType.BStr)] string domain, [MarshalAs(UnmanagedType.BStr)] string bstrID, [MarshalAs(UnmanagedType.BStr)] string appID, [MarshalAs(UnmanagedType.BStr)] string bstrPersonAndSealInfo);
        [DispId(58), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool mergeSign([MarshalAs(UnmanagedType.BStr)] string bstrSignInfo);
        [DispId(59), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getSignInfo();
        [DispId(60), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int verifyCert([MarshalAs(UnmanagedType.BStr)] string bstrCert);
    }
}
