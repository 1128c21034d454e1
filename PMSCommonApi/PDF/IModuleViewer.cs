namespace PMSCommonApi.PDF
{
    /// <summary>
    /// A module that shows one PDF: the file, saving, printing, seals.
    /// </summary>
    public interface IModuleViewer
    {
        string FileName { get; set; }

        void Save();

        int GetSignCount();

        void Print();

        int AddSignatureFromKeyPosition(short nPage, short nXpos, short nYpos, short nSignatureIndex, string usbkeyPassword);

        void ShowSignButton();

        void HideSignButton();
    }
}
