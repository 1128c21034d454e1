/*
 * Writes A4 test PDFs in which each page holds one paragraph naming the file and the page number,
 * with an optional flat list of bookmarks that jump to given pages.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Tests.PDF
{
    /// <summary>Makes small PDFs for the tests: one line of text per page, optional bookmarks.</summary>
    internal static class PdfFiles
    {
        /// <param name="bookmarks">(title, page) pairs, in order.</param>
        public static string Make(string file, int pages, params (string Title, int Page)[] bookmarks)
        {
            using (var fs = new FileStream(file, FileMode.Create))
            {
                var document = new Document(PageSize.A4);
                var writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                for (var i = 1; i <= pages; i++)
                {
                    // Open already starts page one, so a new page is begun only before the second
                    // and later pages.
                    if (i > 1)
                        document.NewPage();
                    // For a.pdf the second page reads "a page 2", which is the text the PDF tests
                    // look for after merging.
                    document.Add(new Paragraph(Path.GetFileNameWithoutExtension(file) + " page " + i));
                }
                // Each bookmark is added at the outline root, so none of them nests. Its page is
                // 1-based, and the view fits the whole page.
                foreach (var bookmark in bookmarks)
                    new PdfOutline(writer.DirectContent.RootOutline,
                        PdfAction.GotoLocalPage(bookmark.Page, new PdfDestination(PdfDestination.FIT), writer), bookmark.Title);
                document.Close();
            }
            return file;
        }
    }
}
