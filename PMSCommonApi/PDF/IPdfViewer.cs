using System.Collections.Generic;

namespace PMSCommonApi.PDF
{
    /// <summary>
    /// A viewer over a reader module: the files of a context, display mode, seal buttons, printing.
    /// </summary>
    public interface IPdfViewer
    {
        IPdfReader PdfReader { get; }

        NotifyEvent PrintEvent { get; set; }

        IPdfReader GetPdfReader();

        void Init(ClientPdfContext pdfContext);

        string GetFileName();

        List<string> GetFileTokenList();

        void SetDisplayMode(int iType);

        void SetRemoteServer(string areaHost, string areaPort, string cloudHost, string cloudPort, string account, string password);

        void ShowSignButton();

        void HideSignButton();

        void ViewOutline();

        void HideOutline();

        void SetText(string text);

        void Print();
    }
}
