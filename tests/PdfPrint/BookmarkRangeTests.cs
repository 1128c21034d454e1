using System.Linq;
using PMSPDFHelperByITextSharp;
using PMSTBPDFPrint.ViewModel;
using Tests.PDF;
using Xunit;

namespace Tests.PdfPrint
{
    /// <summary>
    /// 019's bookmark page ranges: the view model of the page-choice window (ChoseBookMartpage, a WPF
    /// window) over the bookmarks PDFHelper reads from the business PDF.
    /// </summary>
    public class BookmarkRangeTests
    {
        [Fact]
        public void Each_bookmark_spans_to_the_next_and_an_unticked_one_leaves_its_pages_out()
        {
            using (var dir = new TempDir())
            {
                var file = PdfFiles.Make(dir.File("bus.pdf"), 10, ("封面", 1), ("投标函", 3), ("清单", 6));
                var choice = new ChoseBookMartpageViewModel(PDFHelper.GetBookMark(file), PDFHelper.GetNumberOfPages(file));

                Assert.Equal(new[] { (1, 2), (3, 5), (6, 10) }, choice.TreeViewLists.Select(t => (t.BeginPage, t.EndPage)));
                Assert.Equal("1-10", choice.PrintString);

                choice.TreeViewLists[1].IsCheck = false;
                Assert.Equal(new[] { 3, 4, 5 }, choice.ButtonOkDown().OrderBy(p => p));
                Assert.Equal("1-2,6-10", choice.PrintString);
            }
        }
    }
}
