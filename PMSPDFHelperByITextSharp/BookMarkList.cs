using System.Collections.Generic;

namespace PMSPDFHelperByITextSharp
{
    /// <summary>
    /// A file to merge and the title of the bookmark that points at its first page.
    /// </summary>
    public class FileListWhithMark
    {
        public string FilePath { get; set; }
        public string MarkName { get; set; }
    }

    /// <summary>
    /// One PDF of a report tree: its file and its own bookmarks, whose pages count from the
    /// file's first page ("Title", "Action", "Page" = "n FIT", "Kids").
    /// </summary>
    public class Mark
    {
        public string MarkName { get; set; }
        public string FilePath { get; set; }
        public List<Dictionary<string, object>> Bookmark { get; set; } = new List<Dictionary<string, object>>();
    }

    /// <summary>
    /// A specialty inside a single item: a bookmark named Name over its reports.
    /// </summary>
    public class Unit
    {
        public string Name { get; set; }
        public List<Mark> MarkList { get; set; } = new List<Mark>();
    }

    /// <summary>
    /// A single item: a bookmark named Name over its own reports, then its specialties.
    /// </summary>
    public class Monomial
    {
        public string Name { get; set; }
        public List<Mark> MarkList { get; set; } = new List<Mark>();
        public List<Unit> units { get; set; } = new List<Unit>();
    }

    /// <summary>
    /// The report tree merged by PDFHelper.MergePdfFilesWithBookMarkAndLists: the leading reports,
    /// then each single item.
    /// </summary>
    public class BookMarkList
    {
        public List<Mark> MarkList { get; set; } = new List<Mark>();
        public List<Monomial> Monomials { get; set; } = new List<Monomial>();
    }
}
