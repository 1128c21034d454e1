// Stand-in for ExpertPdf.HtmlToPdf.PdfConverter (an HTML-to-PDF renderer, not served by any
// registry). It lays out no HTML: it reads the page, drops scripts and styles, and writes its text
// into an A4 PDF, one paragraph per block element, in a CJK font (STSong-Light, not embedded); an
// <img> whose src is a local file (relative to the page) is placed as an image, fitted to the page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HtmlAgilityPack;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ExpertPdf.HtmlToPdf
{
    public class PdfConverter
    {
        private static readonly HashSet<string> BlockTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "p", "div", "br", "tr", "li", "table", "h1", "h2", "h3", "h4", "h5", "h6", "body", "ul", "ol", "hr"
        };

        public PdfDocumentOptions PdfDocumentOptions { get; } = new PdfDocumentOptions();

        public bool BatchConversion { get; set; }

        /// <summary>
        /// Reads the page at url (a file path or a file: URI) and writes its text to pdfFile.
        /// </summary>
        public void SavePdfFromUrlToFile(string url, string pdfFile)
        {
            var path = Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.IsFile ? uri.LocalPath : url;
            var doc = new HtmlDocument();
            doc.Load(path, Encoding.UTF8);
            var lines = new List<object>();
            var line = new StringBuilder();
            CollectText(doc.DocumentNode, lines, line, Path.GetDirectoryName(Path.GetFullPath(path)));
            EndLine(lines, line);

            var font = new Font(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED), 11);
            using (var stream = new FileStream(pdfFile, FileMode.Create))
            {
                var document = new Document(PageSize.A4, 50, 50, 50, 50);
                var writer = PdfWriter.GetInstance(document, stream);
                document.Open();
                writer.PageEmpty = false;
                foreach (var item in lines)
                {
                    if (item is Image image)
                    {
                        image.ScaleToFit(Math.Min(image.Width, document.PageSize.Width - 100), Math.Min(image.Height, document.PageSize.Height - 100));
                        document.Add(image);
                    }
                    else
                    {
                        document.Add(new Paragraph((string)item, font));
                    }
                }
                document.Close();
            }
        }

        private static void CollectText(HtmlNode node, List<object> lines, StringBuilder line, string baseDir)
        {
            foreach (var child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Comment || child.Name == "script" || child.Name == "style" || child.Name == "head")
                    continue;
                if (child.NodeType == HtmlNodeType.Text)
                {
                    var text = HtmlEntity.DeEntitize(child.InnerText).Replace('\u00a0', ' ');
                    foreach (var c in text)
                    {
                        if (char.IsWhiteSpace(c))
                        {
                            if (line.Length > 0 && line[line.Length - 1] != ' ') line.Append(' ');
                        }
                        else
                        {
                            line.Append(c);
                        }
                    }
                    continue;
                }
                if (child.Name == "img")
                {
                    // Read into memory now: the page's caller may write the PDF over the image file.
                    var src = HtmlEntity.DeEntitize(child.GetAttributeValue("src", ""));
                    var file = Uri.TryCreate(src, UriKind.Absolute, out var srcUri) ? (srcUri.IsFile ? srcUri.LocalPath : null) : Path.Combine(baseDir, src);
                    if (file != null && File.Exists(file))
                    {
                        EndLine(lines, line);
                        lines.Add(Image.GetInstance(File.ReadAllBytes(file)));
                    }
                    continue;
                }
                var block = BlockTags.Contains(child.Name);
                if (block) EndLine(lines, line);
                if (child.Name == "td" || child.Name == "th")
                {
                    if (line.Length > 0 && line[line.Length - 1] != ' ') line.Append(' ');
                }
                CollectText(child, lines, line, baseDir);
                if (block) EndLine(lines, line);
            }
        }

        private static void EndLine(List<object> lines, StringBuilder line)
        {
            var text = line.ToString().Trim();
            if (text.Length > 0) lines.Add(text);
            line.Clear();
        }
    }
}
