using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.util;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PMSPDFHelperByITextSharp
{
    /// <summary>
    /// Merging, inserting, bookmarking, watermarking and printing PDF files. Bookmarks are the
    /// iTextSharp outline dictionaries: "Title", "Action" ("GoTo"), "Page" ("n FIT ..."; only the
    /// number before the first space is the page) and "Kids" (the child bookmarks).
    /// </summary>
    public static class PDFHelper
    {
        private const string KeyTitle = "Title";
        private const string KeyAction = "Action";
        private const string KeyPage = "Page";
        private const string KeyKids = "Kids";

        /// <summary>
        /// The page count of a PDF file.
        /// </summary>
        public static int GetNumberOfPages(string fileName)
        {
            var reader = new PdfReader(fileName);
            try
            {
                return reader.NumberOfPages;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// The bookmarks of a PDF file as a tree of dictionaries with "Title", "Page" and "Kids"
        /// (a List of the same dictionaries); an empty list when the file has none.
        /// </summary>
        public static List<Dictionary<string, object>> GetBookMark(string fileName)
        {
            var reader = new PdfReader(fileName);
            try
            {
                return ToPlain(SimpleBookmark.GetBookmark(reader));
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Merges the files in list order into outFile, keeping each file's own bookmarks (moved
        /// to the pages the file takes in the result). False when there is nothing to merge or a
        /// file cannot be read.
        /// </summary>
        public static bool MergePdfFilesWithBookMark(List<string> fileList, string outFile)
        {
            if (fileList == null || fileList.Count == 0)
                return false;
            return Merge(outFile, (merger, outlines) =>
            {
                foreach (var file in fileList)
                {
                    var first = merger.PageCount + 1;
                    var own = merger.AddFile(file);
                    outlines.AddRange(Shift(own, first - 1));
                }
            });
        }

        /// <summary>
        /// Merges the files in list order into outFile; each file gets one bookmark titled with its
        /// MarkName at its first page, holding the file's own bookmarks as children.
        /// </summary>
        public static bool MergePdfFilesWithOwnBookMark(List<FileListWhithMark> fileList, string outFile)
        {
            if (fileList == null || fileList.Count == 0)
                return false;
            return Merge(outFile, (merger, outlines) =>
            {
                foreach (var file in fileList)
                {
                    var first = merger.PageCount + 1;
                    var own = merger.AddFile(file.FilePath);
                    outlines.Add(NewBookmark(file.MarkName, first, Shift(own, first - 1)));
                }
            });
        }

        /// <summary>
        /// Merges a report tree into outFile: the leading reports, then for each single item its
        /// reports and its specialties' reports. Each report keeps the bookmarks its Mark carries;
        /// each single item and each specialty gets a bookmark over its pages.
        /// </summary>
        public static bool MergePdfFilesWithBookMarkAndLists(string outFile, BookMarkList bookMarkList)
        {
            if (bookMarkList == null)
                return false;
            return Merge(outFile, (merger, outlines) =>
            {
                outlines.AddRange(AddMarks(merger, bookMarkList.MarkList));
                foreach (var monomial in bookMarkList.Monomials)
                {
                    var first = merger.PageCount + 1;
                    var kids = AddMarks(merger, monomial.MarkList);
                    foreach (var unit in monomial.units)
                    {
                        var unitFirst = merger.PageCount + 1;
                        var unitKids = AddMarks(merger, unit.MarkList);
                        if (merger.PageCount >= unitFirst)
                            kids.Add(NewBookmark(unit.Name, unitFirst, unitKids));
                    }
                    if (merger.PageCount >= first)
                        outlines.Add(NewBookmark(monomial.Name, first, kids));
                }
            });
        }

        /// <summary>
        /// Writes outFile: the pages of the first file before page insertPage, then the whole
        /// second file (so that it starts at page insertPage), then the rest of the first file.
        /// Bookmarks: the first file's own bookmarks moved to their new pages, the first tuple's
        /// title at page 1 when none of them is there, and the second tuple's title at the
        /// inserted pages.
        /// </summary>
        public static bool InsertByWriteToNewFile(Tuple<string, string> mainFile, Tuple<string, string> insertFile,
            int insertPage, string outFile)
        {
            return Merge(outFile, (merger, outlines) =>
            {
                var main = new PdfReader(mainFile.Item2);
                try
                {
                    var mainCount = main.NumberOfPages;
                    var before = Math.Max(0, Math.Min(insertPage - 1, mainCount));
                    merger.AddPages(main, 1, before);
                    var insertFirst = merger.PageCount + 1;
                    var insertOwn = merger.AddFile(insertFile.Item2);
                    var insertCount = merger.PageCount - before;
                    merger.AddPages(main, before + 1, mainCount);

                    var mainOwn = ToOutlines(ToPlain(SimpleBookmark.GetBookmark(main)));
                    MovePages(mainOwn, before, insertCount);
                    if (!mainOwn.Any(b => PageOf(b) == 1))
                        outlines.Add(NewBookmark(mainFile.Item1, 1, null));
                    var inserted = NewBookmark(insertFile.Item1, insertFirst, Shift(insertOwn, insertFirst - 1));
                    var at = mainOwn.FindIndex(b => PageOf(b) >= insertFirst);
                    if (at < 0)
                        at = mainOwn.Count;
                    mainOwn.Insert(at, inserted);
                    outlines.AddRange(mainOwn);
                }
                finally
                {
                    main.Close();
                }
            });
        }

        /// <summary>
        /// Stamps the text across every page of the file, diagonally and half transparent, and
        /// writes the file back in place.
        /// </summary>
        public static bool SetWatermark(string fileName, string text)
        {
            if (!File.Exists(fileName) || string.IsNullOrEmpty(text))
                return false;
            var reader = new PdfReader(File.ReadAllBytes(fileName));
            var tmpFile = TempBeside(fileName);
            try
            {
                using (var fs = new FileStream(tmpFile, FileMode.Create, FileAccess.Write))
                {
                    var stamper = new PdfStamper(reader, fs);
                    var font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                    var state = new PdfGState { FillOpacity = 0.3f, StrokeOpacity = 0.3f };
                    for (var i = 1; i <= reader.NumberOfPages; i++)
                    {
                        var size = reader.GetPageSizeWithRotation(i);
                        var fontSize = Math.Max(8f, Math.Min(size.Width, size.Height) / 20f);
                        var content = stamper.GetOverContent(i);
                        content.SaveState();
                        content.SetGState(state);
                        content.BeginText();
                        content.SetFontAndSize(font, fontSize);
                        content.SetColorFill(BaseColor.Gray);
                        content.ShowTextAligned(Element.ALIGN_CENTER, text,
                            size.Left + size.Width / 2, size.Bottom + size.Height / 2, 45);
                        content.EndText();
                        content.RestoreState();
                    }
                    stamper.Close();
                }
                reader.Close();
                File.Copy(tmpFile, fileName, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                reader.Close();
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// Prints the file without the pages listed (numbered from 1): those pages are left out of
        /// a copy, and the copy goes to the system's printing (the "print" verb of the PDF program
        /// on Windows, the lp command elsewhere). False when nothing went to the printer.
        /// </summary>
        public static bool PrintShow(string fileName, List<int> noPrintList)
        {
            if (!File.Exists(fileName))
                return false;
            var printFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            var reader = new PdfReader(fileName);
            try
            {
                var pages = Enumerable.Range(1, reader.NumberOfPages)
                    .Where(p => noPrintList == null || !noPrintList.Contains(p)).ToList();
                if (pages.Count == 0)
                    return false;
                using (var fs = new FileStream(printFile, FileMode.Create, FileAccess.Write))
                {
                    var doc = new Document(reader.GetPageSizeWithRotation(pages[0]));
                    var copy = new PdfCopy(doc, fs);
                    doc.Open();
                    foreach (var page in pages)
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    doc.Close();
                }
            }
            finally
            {
                reader.Close();
            }

            ProcessStartInfo psi;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                psi = new ProcessStartInfo(printFile) { Verb = "print", UseShellExecute = true, CreateNoWindow = true };
            }
            else
            {
                psi = new ProcessStartInfo("lp", "\"" + printFile + "\"") { UseShellExecute = false, CreateNoWindow = true };
            }
            try
            {
                Process.Start(psi);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region merging

        /// <summary>
        /// Runs fill over a merger writing to a file beside outFile, sets the outlines it gathered
        /// and moves the file onto outFile. False when anything fails or no page was added.
        /// </summary>
        private static bool Merge(string outFile, Action<Merger, List<INullValueDictionary<string, object>>> fill)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(outFile));
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            var tmpFile = TempBeside(outFile);
            try
            {
                int pages;
                using (var fs = new FileStream(tmpFile, FileMode.Create, FileAccess.Write))
                {
                    var merger = new Merger(fs);
                    var outlines = new List<INullValueDictionary<string, object>>();
                    fill(merger, outlines);
                    pages = merger.PageCount;
                    if (pages > 0)
                        merger.Close(outlines);
                }
                if (pages == 0)
                    return false;
                File.Copy(tmpFile, outFile, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// Appends each Mark's file; returns the Marks' bookmarks moved to their pages (a Mark
        /// without bookmarks gets one titled with its MarkName).
        /// </summary>
        private static List<INullValueDictionary<string, object>> AddMarks(Merger merger, List<Mark> marks)
        {
            var result = new List<INullValueDictionary<string, object>>();
            if (marks == null)
                return result;
            foreach (var mark in marks)
            {
                var first = merger.PageCount + 1;
                merger.AddFile(mark.FilePath);
                if (mark.Bookmark != null && mark.Bookmark.Count > 0)
                {
                    var own = ToOutlines(mark.Bookmark);
                    MovePages(own, 0, first - 1);
                    result.AddRange(own);
                }
                else
                {
                    result.Add(NewBookmark(mark.MarkName, first, null));
                }
            }
            return result;
        }

        /// <summary>
        /// Copies pages of PDF files, one after the other, into one document.
        /// </summary>
        private class Merger
        {
            private readonly Stream _stream;
            private Document _document;
            private PdfCopy _copy;

            public int PageCount { get; private set; }

            public Merger(Stream stream)
            {
                _stream = stream;
            }

            /// <summary>
            /// Appends all pages of the file; returns the file's own bookmarks (pages counted from
            /// its first page).
            /// </summary>
            public List<INullValueDictionary<string, object>> AddFile(string file)
            {
                var reader = new PdfReader(file);
                try
                {
                    var own = ToOutlines(ToPlain(SimpleBookmark.GetBookmark(reader)));
                    AddPages(reader, 1, reader.NumberOfPages);
                    return own;
                }
                finally
                {
                    reader.Close();
                }
            }

            public void AddPages(PdfReader reader, int from, int to)
            {
                for (var i = from; i <= to; i++)
                {
                    if (_document == null)
                    {
                        _document = new Document(reader.GetPageSizeWithRotation(i));
                        _copy = new PdfCopy(_document, _stream);
                        _document.Open();
                    }
                    _copy.AddPage(_copy.GetImportedPage(reader, i));
                    PageCount++;
                }
                if (_copy != null)
                    _copy.FreeReader(reader);
            }

            public void Close(List<INullValueDictionary<string, object>> outlines)
            {
                if (outlines.Count > 0)
                {
                    _copy.Outlines = outlines;
                    _copy.ViewerPreferences = PdfWriter.PageModeUseOutlines;
                }
                _document.Close();
            }
        }

        #endregion

        #region bookmarks

        private static INullValueDictionary<string, object> NewBookmark(string title, int page,
            List<INullValueDictionary<string, object>> kids)
        {
            var bookmark = new NullValueDictionary<string, object>
            {
                [KeyTitle] = title ?? "",
                [KeyAction] = "GoTo",
                [KeyPage] = page + " FIT"
            };
            if (kids != null && kids.Count > 0)
                bookmark[KeyKids] = kids;
            return bookmark;
        }

        private static List<INullValueDictionary<string, object>> Shift(List<INullValueDictionary<string, object>> bookmarks, int offset)
        {
            MovePages(bookmarks, 0, offset);
            return bookmarks;
        }

        /// <summary>
        /// Adds delta to every bookmark page greater than after.
        /// </summary>
        private static void MovePages(List<INullValueDictionary<string, object>> bookmarks, int after, int delta)
        {
            if (delta == 0)
                return;
            foreach (var bookmark in bookmarks)
            {
                var page = PageOf(bookmark);
                if (page > after)
                {
                    var text = bookmark[KeyPage].ToString().Trim();
                    var space = text.IndexOf(' ');
                    bookmark[KeyPage] = (page + delta) + (space < 0 ? "" : text.Substring(space));
                }
                if (bookmark.TryGetValue(KeyKids, out var kids) && kids is List<INullValueDictionary<string, object>> list)
                    MovePages(list, after, delta);
            }
        }

        private static int PageOf(INullValueDictionary<string, object> bookmark)
        {
            if (!bookmark.TryGetValue(KeyPage, out var value) || value == null)
                return 0;
            var text = value.ToString().Trim();
            var space = text.IndexOf(' ');
            return int.TryParse(space < 0 ? text : text.Substring(0, space), out var page) ? page : 0;
        }

        /// <summary>
        /// Plain dictionaries (Kids as List of dictionaries) → the outline dictionaries iTextSharp
        /// writes; a fresh copy, so that moving pages leaves the source alone.
        /// </summary>
        private static List<INullValueDictionary<string, object>> ToOutlines(IEnumerable<IDictionary<string, object>> bookmarks)
        {
            var result = new List<INullValueDictionary<string, object>>();
            if (bookmarks == null)
                return result;
            foreach (var bookmark in bookmarks)
            {
                var copy = new NullValueDictionary<string, object>();
                foreach (var pair in bookmark)
                {
                    if (pair.Key == KeyKids)
                        copy[KeyKids] = ToOutlines((pair.Value as IEnumerable<object>)?.OfType<IDictionary<string, object>>());
                    else
                        copy[pair.Key] = pair.Value;
                }
                result.Add(copy);
            }
            return result;
        }

        /// <summary>
        /// iTextSharp's bookmark tree → plain dictionaries with Kids as List of dictionaries.
        /// </summary>
        private static List<Dictionary<string, object>> ToPlain(IEnumerable<object> bookmarks)
        {
            var result = new List<Dictionary<string, object>>();
            if (bookmarks == null)
                return result;
            foreach (var bookmark in bookmarks.OfType<IDictionary<string, object>>())
            {
                var copy = new Dictionary<string, object>();
                foreach (var pair in bookmark)
                {
                    if (pair.Key == KeyKids)
                        copy[KeyKids] = ToPlain(pair.Value as IEnumerable<object>);
                    else
                        copy[pair.Key] = pair.Value;
                }
                result.Add(copy);
            }
            return result;
        }

        #endregion

        private static string TempBeside(string file)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(file));
            return Path.Combine(string.IsNullOrEmpty(dir) ? Path.GetTempPath() : dir, Guid.NewGuid() + ".tmp");
        }
    }
}
