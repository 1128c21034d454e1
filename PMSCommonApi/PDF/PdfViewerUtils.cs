namespace PMSCommonApi.PDF
{
    /// <summary>
    /// The module token of the PDF viewer module.
    /// </summary>
    public static class PdfViewerUtils
    {
        public const string StrModuleToken = "PdfViewer";
    }
}
