// The control's dispatch interface as the AxPDF wrapper (005) calls it; written from those calls.
namespace PlugInLib
{
    /// <summary>
    /// Only methods and get-only properties are declared. An implementer must supply every member,
    /// and callers see an outcome only through the declared return types; the void members hand
    /// back nothing to check.
    /// </summary>
    public interface IPDF
    {
        /// <summary>
        /// Get-only, so the interface gives callers no way to set or reset these error codes.
        /// </summary>
        int LastErrorCode { get; }
        int ErrorCodeInner { get; }
        int Version { get; }
        string CurrentPDFPath { get; }
        string CurrentCachePath { get; }
        /// <summary>
        /// Lower case, unlike the other properties; an implementer must match this exact spelling.
        /// </summary>
        int mergeStatus { get; }
        void ResizePlugin();
        int MergePdfFiles(string bstrFile1, string bstrFile2, string bstrDstFile);
        string GetTextPos(string bstrFilePath, string bstrKeyword);
        int AddFileWM(string pwszFile, string wmParams);
        void PrintFileScope(string pages);
        int OpenWebFile(string filePath);
        /// <summary>
        /// This and every other member taking signParams takes one string and returns one string.
        /// The interface fixes no format for either, so both sides must agree on it elsewhere.
        /// </summary>
        string ApproveCSP(string signParams);
        string ServerSign(string signParams);
        string HandServerSign(string signParams);
        string ServerApprove(string signParams);
        /// <summary>
        /// Takes an int, the same type as LastErrorCode and ErrorCodeInner, so either value can be
        /// passed straight in.
        /// </summary>
        string GetErrorMsg(int errorCode);
        int OpenFile(string bstrFilePath);
        int OpenFileNoWords(string bstrFilePath, string bstrKeyword);
        int OpenWebFileNoWords(string bstrFilePath, string bstrKeyword);
        string SignCSP(string signParams);
        string HandSignCSP(string signParams);
        string SignKEY(string signParams);
        string HandSignKEY(string signParams);
        string ApproveKEY(string signParams);
        /// <summary>
        /// SetESignAccount and SetSignAccount have identical signatures, and nothing here links the
        /// two.
        /// </summary>
        void SetESignAccount(string account, string password);
        string GetAllSignInfo(string bstrFilePath);
        void SetSignAccount(string account, string password);
        /// <summary>
        /// The segment size is int here and in SOF_SetUploadLimitSize, so one value serves both.
        /// </summary>
        int SOF_GetSegmentCount(string filePath, int segmentsize);
        int SOF_UploadSegmentFile(string pwszUploadParam);
        int SOF_SetUploadLimitSize(int segmentsize);
        string TVPluginTest(int testId, int testNo, int lVal);
        /// <summary>
        /// callbackFunc is typed object, so any value compiles and the interface puts no shape on
        /// it.
        /// </summary>
        void SetCallbackFunc(object callbackFunc, int languageID);
        /// <summary>
        /// Coordinates are float here, while Sign, HandSign, AddQRCode and the other placement
        /// members take int, so a position moved between them must be converted.
        /// </summary>
        int GotoPos(int pageNum, float posX, float posY);
        /// <summary>
        /// The colour arrives as three short components, not one packed value.
        /// </summary>
        int SetSealWaterMark(int lUserFlag, int lWaterMarkType, string bstrWaterMarkInfo, short red, short green, short blue);
        string GetCurrentPDFMergeInfoEx(int nFlag);
        string SignPDFHashByCert(string pdfHash, string certB64, int isCloudCert);
        void LoadPDF(string bstrFilePath, string bstrKeyWords);
        void LoadUrlPDF(string bstrUrl, string bstrKeyWords);
        void Sign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx);
        /// <summary>
        /// Returns short, where CheckSealNum and CheckPageNum return int.
        /// </summary>
        short CheckPDFIsSignd(string bstrPDFPath);
        short VerifyPDF(string bstrPDFPath);
        int CheckSealNum(string bstrPDFPath);
        int CheckPageNum(string bstrPDFPath);
        string GetCurrentPDFMergeInfo();
        void DisplayToolButton(int lID, int lFlag);
        void EnableToolButton(int lID, int lFlag);
        void ControlToolBar(int lControlType);
        void ControlPDF(int lOpt);
        void AddBookmark(int lPage, string bstrFavName);
        void GotoBookmark(string bstrFavName);
        void DisplayBookmark(int lFlag);
        /// <summary>
        /// pdispContext is typed object, like the callback and stream members, so nothing here
        /// restricts what is passed.
        /// </summary>
        void SearchText(string bstrPDF, object pdispContext);
        void AddPDFMergeInfo(string bstrMergeInfo);
        void SetPDFile(string bstrIn, string bstrPwd, string bstrOut);
        void RunMerge();
        void ClearMergeInfo();
        void BatchSign(string bstrFileList, int lSealIdx, int lPageNum, int lSignX, int lSignY);
        int AddQRCode(string bstrPDFPath, string message, int lPage, int lX, int lY);
        void SilenceSign(string bstrFilePath, string pfxFilePath, string password, string imagePath, int lPage, int lX, int lY, int width);
        short SavePdfFile();
        void SetRemoteServer(string serverHost, int serverPort);
        /// <summary>
        /// Returns short, the type GotoPage takes, so the current page can be passed back to it
        /// unchanged; neither can hold a page above 32767.
        /// </summary>
        short GetCurrentPageNum();
        int GotoPage(short pageNum);
        void CloseCurrentDoc();
        void SignMu(string bstrContent);
        void uploadSignedFile(string uploadUrl, string uploadFilePath, string uploadParameters);
        void BatchSealSign(string pwszFileContents);
        void KeyWordSign(string bstrPDFPath, string bstrKeyword, int lIndex);
        void AddMuFile(string bstrDownURL, string bstrCoordinate, string bstrParameters, string bstrUpURL, string bstrFileId);
        void RunSignMu();
        void ClearSignMu();
        void ConverWordFileToPdf(string bstrSourceFile, string bstrDestFile);
        int ConvertWordFileToPdfSlicence(string bstrSourcePath, string bstrDestPath);
        int KeywordSignSlicence(string bstrPDFPath, string bstrKeyword, int lIndex);
        void SetSlaveServer(string slaveHost, int slavePort);
        void LoadPDFNoKeywords(string bstrFilePath);
        void SetPdfFileNoPass(string bstrIn, string bstrOut);
        void RunMergePdf();
        /// <summary>
        /// Unlike RunMerge and RunMergePdf, which take nothing and return nothing, this takes
        /// source, destination and merge info together and returns an int.
        /// </summary>
        int RunMergePdfFile(string bstrFileSource, string bstrFileDest, string bstrMergeInfo);
        void ConverWordFileToPdfByPlugin(string bstrSourceFile, string bstrDestFile);
        int ConverWordFileToPdfByPluginSlicence(string bstrSourcePath, string bstrDestPath);
        string GetPdfAllSignInfo(string bstrFilePath);
        void HandSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx);
        void ShowPlugin(int lHWnd);
        void DisplayPopupButton(int lID, int lFlag);
        int GetSealNum(string bstrPDFPath, string bstrPage, string bstrSealType);
        /// <summary>
        /// Both stream members use object, so a caller must cast the result of XSSaveAsStream
        /// before use.
        /// </summary>
        void XSOpenFromStream(object fileStream);
        object XSSaveAsStream();
        void MutiSignBySealType(string bstrPDFPath, string bstrPage, int lX, int lY, int lType, string bstrPwd);
        void DisplaySignImg(int lTpye, int lFlag);
        void PrintFile(int lFlag);
        void MutiSignBySealImg(string bstrPDFPath, string bstrPage, int lX, int lY, string bstrImgpath, int lSealWidth);
        int VerifyPDFBySealType(string bstrPDFPath, string bstrPage, string bstrType);
        int VerifySensePin(string bstrPwd);
        void SetProjectFlag(int lFlag);
        void SetFileZoom(int lZoom);
        void LoadTextToFile(string bstrPDFPath, string bstrTextPath, string bstrKeyword, float fFontSize, int signFlag);
        void SetTransparent(int lFlag);
        void HandSignServer(string bstrFilePath, int lPage, int lX, int lY, string bstrIdNumber);
        int UpLoadPdfFile(string uploadUrl, string uploadFilePath, string uploadParameters, string myfile);
        void PMKeywordSign(string bstrPDFPath, string bstrKeyword, int lIndex);
        void KeywordDownSign(string bstrPDFPath, string bstrKeyword, int lIndex);
        void AddWaterMark(string bstrPDFPath, int lX, int lY, int lFontSize);
        int ConverTifFileToPdf(string bstrSourceFile, string bstrDestFile);
        void CloudSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrAccount, string bstrPassword);
        void LoadPDFSingle(string bstrFilePath, string bstrKeyWords);
        /// <summary>
        /// The font size is int here but float in LoadTextToFile.
        /// </summary>
        void TextSign(string bstrPDFPath, string bstrText, string bstrKeyword, int fFontSize, int lKeyX, int lKeyY, int signFlag);
        int GotoText(string bstrText, int lFlag);
        /// <summary>
        /// Takes the same keyword and shift parameters as SignByKeyword, with an account and
        /// password in place of bstrPwd.
        /// </summary>
        void CloudSignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrAccount, string bstrPassword);
        void SignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrPwd);
        void DisplayToolBar(int displayFlag);
        void SetScrollFlag(int lFlag);
        void SetOpinionText(string bstrOpinionText);
        /// <summary>
        /// Takes the same page, position and seal index as Sign, plus bstrIssuer.
        /// </summary>
        void BackSignCSP(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrIssuer);
        void BackMutiSignCSPBatch(string bstrContent, string bstrIssuer);
    }
}
