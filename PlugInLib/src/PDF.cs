// Stands in for the vendor's PDF signature control (its PDF coclass): a PDF opened is read for its
// page count; seals asked for are recorded per file for the life of the process and counted together
// with the signatures the file itself holds. The control's screens, devices and servers are not stood
// in: those members throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using iTextSharp.text.pdf;

namespace PlugInLib
{
    /// <summary>
    /// Implements IPDF without the control: only loading, page navigation, seal recording and
    /// signature queries work. Seals are never written into a PDF. Sign and RunMergePdfFile record
    /// names in a process-wide map, and every count or list read for a file is its real signatures
    /// as iTextSharp sees them, followed by the recorded names. Every member from LastErrorCode
    /// onward throws NotSupportedException.
    /// </summary>
    public class PDF : IPDF
    {
        /// <summary>
        /// Holds recorded seal names per file, shared by all instances and never emptied while the
        /// process lives. Keys are full paths compared ignoring case, so "docs\a.pdf" and
        /// "DOCS\A.PDF" from the same working directory share one list. Every read and write locks
        /// this dictionary.
        /// </summary>
        private static readonly Dictionary<string, List<string>> Seals = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Null when no document is loaded. GotoPage and SavePdfFile use that as their test, and
        /// CloseCurrentDoc sets it back to null.
        /// </summary>
        private string path;
        /// <summary>
        /// The page count read when loading, which is the upper bound GotoPage accepts; it is 0
        /// once closed.
        /// </summary>
        private int pages;
        /// <summary>
        /// The current page, 1-based; it is 0 before any load and after CloseCurrentDoc.
        /// </summary>
        private short page;

        /// <summary>
        /// Returns a copy made under the lock, so a caller can append to it (as Signatures does)
        /// without changing or racing on the shared list. A path never recorded yields an empty
        /// list. Path.GetFullPath throws for null or malformed paths.
        /// </summary>
        private static List<string> SealsOf(string file)
        {
            lock (Seals)
                return Seals.TryGetValue(Path.GetFullPath(file), out var list) ? new List<string>(list) : new List<string>();
        }

        /// <summary>
        /// Appends without removing duplicates: signing the same seal on the same page twice
        /// records two entries and adds 2 to every later count. Relative paths resolve against the
        /// current directory at call time, so changing that directory between Sign and a query
        /// splits one file across two keys.
        /// </summary>
        private static void Record(string file, IEnumerable<string> seals)
        {
            lock (Seals)
            {
                // The first record for a file creates its list under the resolved full path.
                if (!Seals.TryGetValue(Path.GetFullPath(file), out var list))
                    Seals[Path.GetFullPath(file)] = list = new List<string>();
                list.AddRange(seals);
            }
        }

        /// <summary>The signer names of the signatures in the file, then the seals recorded for it.</summary>
        private static List<string> Signatures(string file)
        {
            // The file is opened before the recorded seals are read, so a path that doesn't exist
            // or isn't a PDF throws here, even when seals are recorded for it.
            var reader = new PdfReader(file);
            try
            {
                var fields = reader.AcroFields;
                // Takes each signature field name and swaps in the /Name string of its signature
                // dictionary when that entry exists. Example: a field "Sig1" whose dictionary has
                // no /Name stays "Sig1", while one with a /Name yields that name decoded to
                // Unicode.
                var names = fields.GetSignatureNames().Select(n => fields.GetSignatureDictionary(n).GetAsString(PdfName.Name)?.ToUnicodeString() ?? n).ToList();
                // Recorded seals follow the file's own signatures, so every count is the sum of
                // both. Example: a file holding one signature, plus two Sign calls on its path,
                // gives 3.
                names.AddRange(SealsOf(file));
                return names;
            }
            finally
            {
                // Closing in finally releases the file even when reading the fields throws.
                reader.Close();
            }
        }

        /// <summary>
        /// The path of the loaded document, or null when none is loaded.
        /// </summary>
        public string CurrentPDFPath => path;

        /// <summary>
        /// Opens the file on every call and doesn't need a loaded document. A missing or unreadable
        /// file throws instead of returning 0.
        /// </summary>
        public int CheckPageNum(string bstrPDFPath)
        {
            var reader = new PdfReader(bstrPDFPath);
            try
            {
                return reader.NumberOfPages;
            }
            finally
            {
                reader.Close();
            }
        }

        public void LoadPDF(string bstrFilePath, string bstrKeyWords)
        {
            // The page count is read before any field changes, so a failed load throws and leaves
            // the previous path, page count and page in place. The keywords argument is ignored.
            pages = CheckPageNum(bstrFilePath);
            path = bstrFilePath;
            page = 1;
        }

        /// <summary>
        /// Both variants behave exactly like LoadPDF, and their keywords have no effect.
        /// </summary>
        public void LoadPDFSingle(string bstrFilePath, string bstrKeyWords) => LoadPDF(bstrFilePath, bstrKeyWords);

        public void LoadPDFNoKeywords(string bstrFilePath) => LoadPDF(bstrFilePath, "");

        /// <summary>
        /// Restores the state of a new instance, which GotoPage and SavePdfFile treat as nothing
        /// loaded.
        /// </summary>
        public void CloseCurrentDoc()
        {
            path = null;
            pages = 0;
            page = 0;
        }

        public short GetCurrentPageNum() => page;

        public int GotoPage(short pageNum)
        {
            // Returns 1 after moving. It returns 0 when nothing is loaded or the page is outside
            // 1..pages, and then the current page stays as it was. Example with 5 pages:
            // GotoPage(6) returns 0 and GotoPage(5) returns 1.
            if (path == null || pageNum < 1 || pageNum > pages)
                return 0;
            page = pageNum;
            return 1;
        }

        /// <summary>
        /// Writes nothing: 1 only reports that a document is loaded, and 0 that none is.
        /// </summary>
        public short SavePdfFile() => (short)(path == null ? 0 : 1);

        /// <summary>
        /// Records the text "seal {index} page {page}" for the path and leaves the file untouched;
        /// the coordinates are dropped. Neither a loaded document nor an existing file is needed.
        /// Example: Sign(f, 2, 100, 200, 3) records "seal 3 page 2".
        /// </summary>
        public void Sign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx) => Record(bstrPDFPath, new[] { $"seal {lSealIdx} page {lPage}" });

        /// <summary>
        /// Counts the file's signatures plus the seals recorded for that path.
        /// </summary>
        public int CheckSealNum(string bstrPDFPath) => Signatures(bstrPDFPath).Count;

        /// <summary>
        /// Page and seal type are ignored, so the result equals CheckSealNum for the same file.
        /// </summary>
        public int GetSealNum(string bstrPDFPath, string bstrPage, string bstrSealType) => Signatures(bstrPDFPath).Count;

        /// <summary>
        /// Returns 1 when the file holds a signature or a seal is recorded for it.
        /// </summary>
        public short CheckPDFIsSignd(string bstrPDFPath) => (short)(Signatures(bstrPDFPath).Count > 0 ? 1 : 0);

        /// <summary>&lt;signatures&gt;&lt;signInfo&gt;&lt;sealName&gt;name&lt;/sealName&gt;&lt;/signInfo&gt;...&lt;/signatures&gt;</summary>
        public string GetAllSignInfo(string bstrFilePath) =>
            "<signatures>" + string.Concat(Signatures(bstrFilePath).Select(s => "<signInfo><sealName>" + SecurityElement.Escape(s) + "</sealName></signInfo>")) + "</signatures>";

        /// <summary>
        /// Returns the same XML as GetAllSignInfo. There, each name passes through
        /// SecurityElement.Escape, so &amp;, &lt;, &gt; and quotes in a name can't break the
        /// markup. A file with no signatures and no recorded seals gives
        /// "&lt;signatures&gt;&lt;/signatures&gt;".
        /// </summary>
        public string GetPdfAllSignInfo(string bstrFilePath) => GetAllSignInfo(bstrFilePath);

        /// <summary>Writes the source to the destination with its seals and the seal described by the merge info; 1 on success.</summary>
        public int RunMergePdfFile(string bstrFileSource, string bstrFileDest, string bstrMergeInfo)
        {
            // Copying only when the paths differ keeps a file from being overwritten with itself
            // and its seals from being recorded twice. Example: source "a.pdf" and destination
            // "A.PDF" in one directory skip the copy and record only the merge info.
            if (!string.Equals(Path.GetFullPath(bstrFileSource), Path.GetFullPath(bstrFileDest), StringComparison.OrdinalIgnoreCase))
            {
                // Overwrites an existing destination; a missing source throws before anything is
                // recorded.
                File.Copy(bstrFileSource, bstrFileDest, true);
                // Seals recorded for the destination before the copy stay, and the source's seals
                // are appended after them.
                Record(bstrFileDest, SealsOf(bstrFileSource));
            }
            // The merge info is recorded verbatim as one seal name; null or empty merge info
            // records nothing.
            if (!string.IsNullOrEmpty(bstrMergeInfo))
                Record(bstrFileDest, new[] { bstrMergeInfo });
            // Always returns 1, since failures surface as exceptions.
            return 1;
        }

        /// <summary>
        /// Property getters throw too, so code that reads LastErrorCode, Version or mergeStatus
        /// after a call gets NotSupportedException rather than a status.
        /// </summary>
        public int LastErrorCode => throw new NotSupportedException();
        public int ErrorCodeInner => throw new NotSupportedException();
        public int Version => throw new NotSupportedException();
        public string CurrentCachePath => throw new NotSupportedException();
        public int mergeStatus => throw new NotSupportedException();
        public void ResizePlugin() => throw new NotSupportedException();
        public int MergePdfFiles(string bstrFile1, string bstrFile2, string bstrDstFile) => throw new NotSupportedException();
        public string GetTextPos(string bstrFilePath, string bstrKeyword) => throw new NotSupportedException();
        public int AddFileWM(string pwszFile, string wmParams) => throw new NotSupportedException();
        public void PrintFileScope(string pages) => throw new NotSupportedException();
        public int OpenWebFile(string filePath) => throw new NotSupportedException();
        public string ApproveCSP(string signParams) => throw new NotSupportedException();
        public string ServerSign(string signParams) => throw new NotSupportedException();
        public string HandServerSign(string signParams) => throw new NotSupportedException();
        public string ServerApprove(string signParams) => throw new NotSupportedException();
        public string GetErrorMsg(int errorCode) => throw new NotSupportedException();
        public int OpenFile(string bstrFilePath) => throw new NotSupportedException();
        public int OpenFileNoWords(string bstrFilePath, string bstrKeyword) => throw new NotSupportedException();
        public int OpenWebFileNoWords(string bstrFilePath, string bstrKeyword) => throw new NotSupportedException();
        public string SignCSP(string signParams) => throw new NotSupportedException();
        public string HandSignCSP(string signParams) => throw new NotSupportedException();
        public string SignKEY(string signParams) => throw new NotSupportedException();
        public string HandSignKEY(string signParams) => throw new NotSupportedException();
        public string ApproveKEY(string signParams) => throw new NotSupportedException();
        public void SetESignAccount(string account, string password) => throw new NotSupportedException();
        public void SetSignAccount(string account, string password) => throw new NotSupportedException();
        public int SOF_GetSegmentCount(string filePath, int segmentsize) => throw new NotSupportedException();
        public int SOF_UploadSegmentFile(string pwszUploadParam) => throw new NotSupportedException();
        public int SOF_SetUploadLimitSize(int segmentsize) => throw new NotSupportedException();
        public string TVPluginTest(int testId, int testNo, int lVal) => throw new NotSupportedException();
        public void SetCallbackFunc(object callbackFunc, int languageID) => throw new NotSupportedException();
        public int GotoPos(int pageNum, float posX, float posY) => throw new NotSupportedException();
        public int SetSealWaterMark(int lUserFlag, int lWaterMarkType, string bstrWaterMarkInfo, short red, short green, short blue) => throw new NotSupportedException();
        public string GetCurrentPDFMergeInfoEx(int nFlag) => throw new NotSupportedException();
        public string SignPDFHashByCert(string pdfHash, string certB64, int isCloudCert) => throw new NotSupportedException();
        /// <summary>
        /// Only local files load, through LoadPDF and its variants; URL loading throws.
        /// </summary>
        public void LoadUrlPDF(string bstrUrl, string bstrKeyWords) => throw new NotSupportedException();
        /// <summary>
        /// Verification throws; CheckPDFIsSignd and GetAllSignInfo are the signature queries that
        /// work.
        /// </summary>
        public short VerifyPDF(string bstrPDFPath) => throw new NotSupportedException();
        public string GetCurrentPDFMergeInfo() => throw new NotSupportedException();
        public void DisplayToolButton(int lID, int lFlag) => throw new NotSupportedException();
        public void EnableToolButton(int lID, int lFlag) => throw new NotSupportedException();
        public void ControlToolBar(int lControlType) => throw new NotSupportedException();
        public void ControlPDF(int lOpt) => throw new NotSupportedException();
        public void AddBookmark(int lPage, string bstrFavName) => throw new NotSupportedException();
        public void GotoBookmark(string bstrFavName) => throw new NotSupportedException();
        public void DisplayBookmark(int lFlag) => throw new NotSupportedException();
        public void SearchText(string bstrPDF, object pdispContext) => throw new NotSupportedException();
        public void AddPDFMergeInfo(string bstrMergeInfo) => throw new NotSupportedException();
        public void SetPDFile(string bstrIn, string bstrPwd, string bstrOut) => throw new NotSupportedException();
        /// <summary>
        /// RunMergePdfFile is the merge that works; this member and the other merge members throw.
        /// </summary>
        public void RunMerge() => throw new NotSupportedException();
        public void ClearMergeInfo() => throw new NotSupportedException();
        public void BatchSign(string bstrFileList, int lSealIdx, int lPageNum, int lSignX, int lSignY) => throw new NotSupportedException();
        public int AddQRCode(string bstrPDFPath, string message, int lPage, int lX, int lY) => throw new NotSupportedException();
        public void SilenceSign(string bstrFilePath, string pfxFilePath, string password, string imagePath, int lPage, int lX, int lY, int width) => throw new NotSupportedException();
        public void SetRemoteServer(string serverHost, int serverPort) => throw new NotSupportedException();
        public void SignMu(string bstrContent) => throw new NotSupportedException();
        public void uploadSignedFile(string uploadUrl, string uploadFilePath, string uploadParameters) => throw new NotSupportedException();
        public void BatchSealSign(string pwszFileContents) => throw new NotSupportedException();
        public void KeyWordSign(string bstrPDFPath, string bstrKeyword, int lIndex) => throw new NotSupportedException();
        public void AddMuFile(string bstrDownURL, string bstrCoordinate, string bstrParameters, string bstrUpURL, string bstrFileId) => throw new NotSupportedException();
        public void RunSignMu() => throw new NotSupportedException();
        public void ClearSignMu() => throw new NotSupportedException();
        public void ConverWordFileToPdf(string bstrSourceFile, string bstrDestFile) => throw new NotSupportedException();
        public int ConvertWordFileToPdfSlicence(string bstrSourcePath, string bstrDestPath) => throw new NotSupportedException();
        public int KeywordSignSlicence(string bstrPDFPath, string bstrKeyword, int lIndex) => throw new NotSupportedException();
        public void SetSlaveServer(string slaveHost, int slavePort) => throw new NotSupportedException();
        public void SetPdfFileNoPass(string bstrIn, string bstrOut) => throw new NotSupportedException();
        public void RunMergePdf() => throw new NotSupportedException();
        public void ConverWordFileToPdfByPlugin(string bstrSourceFile, string bstrDestFile) => throw new NotSupportedException();
        public int ConverWordFileToPdfByPluginSlicence(string bstrSourcePath, string bstrDestPath) => throw new NotSupportedException();
        /// <summary>
        /// Only Sign records a seal; this member and every other signing member throw.
        /// </summary>
        public void HandSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx) => throw new NotSupportedException();
        public void ShowPlugin(int lHWnd) => throw new NotSupportedException();
        public void DisplayPopupButton(int lID, int lFlag) => throw new NotSupportedException();
        public void XSOpenFromStream(object fileStream) => throw new NotSupportedException();
        public object XSSaveAsStream() => throw new NotSupportedException();
        public void MutiSignBySealType(string bstrPDFPath, string bstrPage, int lX, int lY, int lType, string bstrPwd) => throw new NotSupportedException();
        public void DisplaySignImg(int lTpye, int lFlag) => throw new NotSupportedException();
        public void PrintFile(int lFlag) => throw new NotSupportedException();
        public void MutiSignBySealImg(string bstrPDFPath, string bstrPage, int lX, int lY, string bstrImgpath, int lSealWidth) => throw new NotSupportedException();
        public int VerifyPDFBySealType(string bstrPDFPath, string bstrPage, string bstrType) => throw new NotSupportedException();
        public int VerifySensePin(string bstrPwd) => throw new NotSupportedException();
        public void SetProjectFlag(int lFlag) => throw new NotSupportedException();
        public void SetFileZoom(int lZoom) => throw new NotSupportedException();
        public void LoadTextToFile(string bstrPDFPath, string bstrTextPath, string bstrKeyword, float fFontSize, int signFlag) => throw new NotSupportedException();
        public void SetTransparent(int lFlag) => throw new NotSupportedException();
        public void HandSignServer(string bstrFilePath, int lPage, int lX, int lY, string bstrIdNumber) => throw new NotSupportedException();
        public int UpLoadPdfFile(string uploadUrl, string uploadFilePath, string uploadParameters, string myfile) => throw new NotSupportedException();
        public void PMKeywordSign(string bstrPDFPath, string bstrKeyword, int lIndex) => throw new NotSupportedException();
        public void KeywordDownSign(string bstrPDFPath, string bstrKeyword, int lIndex) => throw new NotSupportedException();
        public void AddWaterMark(string bstrPDFPath, int lX, int lY, int lFontSize) => throw new NotSupportedException();
        public int ConverTifFileToPdf(string bstrSourceFile, string bstrDestFile) => throw new NotSupportedException();
        public void CloudSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrAccount, string bstrPassword) => throw new NotSupportedException();
        public void TextSign(string bstrPDFPath, string bstrText, string bstrKeyword, int fFontSize, int lKeyX, int lKeyY, int signFlag) => throw new NotSupportedException();
        public int GotoText(string bstrText, int lFlag) => throw new NotSupportedException();
        public void CloudSignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrAccount, string bstrPassword) => throw new NotSupportedException();
        public void SignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrPwd) => throw new NotSupportedException();
        public void DisplayToolBar(int displayFlag) => throw new NotSupportedException();
        public void SetScrollFlag(int lFlag) => throw new NotSupportedException();
        public void SetOpinionText(string bstrOpinionText) => throw new NotSupportedException();
        public void BackSignCSP(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrIssuer) => throw new NotSupportedException();
        public void BackMutiSignCSPBatch(string bstrContent, string bstrIssuer) => throw new NotSupportedException();
    }
}
