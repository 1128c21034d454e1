/*
 * Callers reach a reader only through these members: file handling, view setup, page navigation,
 * local and cloud sealing, verification, and queries that return counts, names or strings.
 */
namespace PMSCommonApi.PDF
{
    /// <summary>
    /// A PDF reader module (a ModulePart created by token through the platform module service):
    /// open, navigate, seal and verify. Implemented by the readers "PDFReader" and "iPassCAHR".
    /// </summary>
    public interface IPdfReader
    {
        string FileName { get; set; }

        /// <summary>
        /// aKeyWord defaults to "", so a one-argument call passes an empty keyword.
        /// </summary>
        void OpenFile(string afilename, string aKeyWord = "");
        void CloseFile();
        void OpenFileDialog();
        /// <summary>
        /// These three default to false, so a call with no argument passes false, not true.
        /// </summary>
        void ShowToolbar(bool aShow = false);
        void ShowEditButton(bool aShow = false);
        void ShowDirectory(bool aShow = false);
        void SaveAs();
        void Print();
        void SetBrowerType(PdfBrowerType aBrowerType);
        void Save();

        int GotoPage(int pageNum);
        void GotoBookmark(string aBookmark);
        int GotoText(string aText, int iType);

        void HideSign();
        void ShowSign();
        void HideSignButton();
        void ShowSignButton();
        void DisplayBookmark(int iType);
        void DisplayToolbar(int iType);
        void SynchronyScrol(int iType);

        void GotoFirst();
        void GotoLast();
        void GotoPrev();
        void GotoNext();
        void SingleAloneMode();
        void SingleContinuousMode();
        void DoubleAloneMode();
        void DoubleContinuousMode();
        void Find();
        void FindNext();
        void DisplayFitWidth();
        void DisplayFitPage();
        void Narrow();
        void Enlarge();
        void LeftRotate();
        void RightRotate();

        /// <summary>
        /// These five sealing calls have cloud counterparts in the same order.
        /// </summary>
        void ElectronicSign();
        void StraddleSign();
        void HandWrittingSign();
        void MultiPageSign();
        void KeyWordSign();
        void BatchVerification();

        int GetCurPdfNum();
        string GetSignMergeInfo();
        string GetOpenedFileName();
        int CheckPageNum();
        void SetFileName(string value);
        void SetRemoteServer(string serverHost, int serverPort);

        /// <summary>
        /// Each method mirrors the local sealing call of the same stem: Electronic, Straddle,
        /// HandWritting, MultiPage, KeyWord.
        /// </summary>
        void CloudsElectronicSign();
        void CloudsStraddleSign();
        void CloudsHandWrittingSign();
        void CloudsMultiPageSign();
        void CloudsKeyWordSign();
        void SetESignAccount(string account, string password);

        /// <summary>
        /// Both the page ranges and the seal type are passed as strings.
        /// </summary>
        int GetSignCountForPage(string aFileName, string pageRanges, string signType);
        string GetPdfCaption();
        /// <summary>
        /// Page, position and index are short, so values above 32767 cannot be passed.
        /// </summary>
        int AddSignatureFromKeyPosition(short nPage, short nXpos, short nYpos, short nSignatureIndex, string usbkeyPassword);
        string Sign(string signParams);
    }
}
