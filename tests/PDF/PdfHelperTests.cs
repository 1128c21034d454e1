/*
 * Checks PDFHelper's merge, page count and watermark on files made by PdfFiles. Results are read
 * back through PDFHelper's own bookmark and page-count calls and through the raw page content.
 * Bookmarks come back as dictionaries with Title and Page and, when nested, a Kids list of the
 * same shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using PMSPDFHelperByITextSharp;
using Xunit;

namespace Tests.PDF
{
    public class PdfHelperTests
    {
        /// <summary>
        /// Takes the text before the first space of the bookmark's Page value and parses it, so a
        /// value such as "3 Fit" gives 3.
        /// </summary>
        private static int PageOf(Dictionary<string, object> bookmark) => int.Parse(bookmark["Page"].ToString().Split(' ')[0]);

        private static string TextOf(string file, int page)
        {
            // Latin-1 maps each byte to one char, so the content bytes become a string without
            // loss. The reader is closed in finally even if decoding throws.
            var reader = new PdfReader(file);
            // The made PDFs and the watermark use a standard font, so their text stands literally in
            // the page's content stream.
            try { return Encoding.GetEncoding("ISO-8859-1").GetString(reader.GetPageContent(page)); }
            finally { reader.Close(); }
        }

        [Fact]
        public void Merge_with_own_bookmarks_keeps_the_pages_and_bookmarks_in_order()
        {
            using (var dir = new TempDir())
            {
                var a = PdfFiles.Make(dir.File("a.pdf"), 2, ("a-2", 2));
                var b = PdfFiles.Make(dir.File("b.pdf"), 3);
                var merged = dir.File("merged.pdf");

                // File a gives pages 1-2 and file b gives pages 3-5. Each file gets a top bookmark
                // carrying its MarkName at its first page, and a's own bookmark is kept as a child
                // of that mark.
                Assert.True(PDFHelper.MergePdfFilesWithOwnBookMark(new List<FileListWhithMark>
                {
                    new FileListWhithMark { FilePath = a, MarkName = "商务标" },
                    new FileListWhithMark { FilePath = b, MarkName = "技术标" }
                }, merged));

                Assert.Equal(5, PDFHelper.GetNumberOfPages(merged));
                Assert.Contains("a page 2", TextOf(merged, 2));
                Assert.Contains("b page 1", TextOf(merged, 3));

                var marks = PDFHelper.GetBookMark(merged);
                Assert.Equal(new[] { "商务标", "技术标" }, marks.Select(m => (string)m["Title"]));
                // The mark for b points at page 3 because a's two pages come first.
                Assert.Equal(new[] { 1, 3 }, marks.Select(PageOf));
                var kid = Assert.Single((List<Dictionary<string, object>>)marks[0]["Kids"]);
                Assert.Equal("a-2", kid["Title"]);
                Assert.Equal(2, PageOf(kid));
            }
        }

        [Fact]
        public void Page_count_of_a_made_pdf()
        {
            using (var dir = new TempDir())
                Assert.Equal(4, PDFHelper.GetNumberOfPages(PdfFiles.Make(dir.File("four.pdf"), 4)));
        }

        [Fact]
        public void Watermark_is_stamped_on_every_page()
        {
            using (var dir = new TempDir())
            {
                var file = PdfFiles.Make(dir.File("w.pdf"), 2);
                // The watermark is written into the same file, and the page count and existing
                // page text stay as they were.
                Assert.True(PDFHelper.SetWatermark(file, "COPY ONLY"));

                Assert.Equal(2, PDFHelper.GetNumberOfPages(file));
                Assert.Contains("COPY ONLY", TextOf(file, 1));
                Assert.Contains("COPY ONLY", TextOf(file, 2));
                Assert.Contains("w page 2", TextOf(file, 2));
            }
        }
    }
}
