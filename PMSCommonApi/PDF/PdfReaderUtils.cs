namespace PMSCommonApi.PDF
{
    /// <summary>
    /// The module tokens under which the PDF readers register.
    /// </summary>
    public static class PdfReaderUtils
    {
        public const string StrModuleToken = "PDFReader";

        public const string StrModuleTokenRenvara = "iPassCAHR";

        public const string StrModuleTokenKingGrid = "KingGrid";
    }
}
