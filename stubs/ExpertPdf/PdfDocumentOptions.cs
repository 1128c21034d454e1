// Stand-in for ExpertPdf.HtmlToPdf.PdfDocumentOptions (the converter's document settings). The text
// PDF written by PdfConverter embeds no fonts, has no header or footer and holds selectable text,
// which is what the callers ask for; the settings are kept as given.
namespace ExpertPdf.HtmlToPdf
{
    public class PdfDocumentOptions
    {
        public bool EmbedFonts { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowHeader { get; set; }

        public bool GenerateSelectablePdf { get; set; } = true;

        public bool JpegCompressionEnabled { get; set; }
    }
}
