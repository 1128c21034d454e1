// Stands in for FastReport's PDF export (FastReport is not served by any registry): writes the
// prepared report (title lines, then one table per data band) with iTextSharp.
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace FastReport.Export.Pdf
{
    public class PDFExport
    {
        public bool PrintOptimized { get; set; }

        /// <summary>
        /// Whether the font is embedded; the stand-in writes the non-embedded Chinese font STSong-Light.
        /// </summary>
        public bool EmbeddingFonts { get; set; } = true;

        internal void Export(Report report, string fileName)
        {
            var baseFont = BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED);
            var titleFont = new Font(baseFont, 14, Font.BOLD);
            var cellFont = new Font(baseFont, 9);
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                var document = new Document(PageSize.A4, 36, 36, 36, 36);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (var line in report.PreparedTitle)
                    document.Add(new Paragraph(line, titleFont) { Alignment = Element.ALIGN_CENTER });
                foreach (var prepared in report.PreparedTables)
                {
                    if (prepared.Header.Count == 0)
                        continue;
                    var table = new PdfPTable(prepared.Header.Count) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 8 };
                    foreach (var header in prepared.Header)
                        table.AddCell(new Phrase(header, cellFont));
                    foreach (var row in prepared.Rows)
                        foreach (var cell in row)
                            table.AddCell(new Phrase(cell, cellFont));
                    document.Add(table);
                }
                if (report.PreparedTitle.Count == 0 && report.PreparedTables.Count == 0)
                    document.Add(new Paragraph(" "));
                document.Close();
            }
        }
    }
}
