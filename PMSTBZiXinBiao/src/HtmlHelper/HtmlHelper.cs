/*
 * Turns HTML into PDF files. HtmltoPdf first rewrites the HTML file in place to swap its screen
 * stylesheet for the print one, then hands the file path to the ExpertPdf converter. SaveHtml
 * writes an HTML string to a uniquely named temp file before converting it. HtmlTempleteToPdf
 * fills the placeholders of a template copy and passes the result through SaveHtml, so every route
 * ends in HtmltoPdf.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using HtmlAgilityPack;
using ServiceContract.drarolia.Public;

namespace PMSTBZiXinBiao.HtmlHelper
{
    public static class HtmlHelper
    {
        /// <summary>
        /// 将Html转成pdf
        /// </summary>
        /// <param name="htmlPath">   html路径 </param>
        /// <param name="pdfPath"> pdf路径 </param>
        public static void HtmltoPdf(string htmlPath, string pdfPath)
        {
            // 由于html字符串带有css样式要保证css样式不能被打印出来
            // 讲查看模式的css样式转换成打印模式
            HtmlToPrint(htmlPath);

            // Converter errors are shown in a message box and not rethrown; errors from the
            // rewrite above happen outside this try and reach the caller.
            try
            {
                ExpertPdf.HtmlToPdf.PdfConverter pdfConverter = new ExpertPdf.HtmlToPdf.PdfConverter();
                pdfConverter.PdfDocumentOptions.EmbedFonts = false;
                pdfConverter.PdfDocumentOptions.ShowFooter = false;
                pdfConverter.PdfDocumentOptions.ShowHeader = false;
                pdfConverter.PdfDocumentOptions.GenerateSelectablePdf = true;
                pdfConverter.PdfDocumentOptions.JpegCompressionEnabled = true;
                pdfConverter.BatchConversion = true;
                pdfConverter.SavePdfFromUrlToFile(htmlPath, pdfPath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 将html转换成适合打印的样式
        /// </summary>
        /// <param name="phtml"> 打印样式 </param>
        /// <returns>                          </returns>
        private static void HtmlToPrint(string phtml)
        {
            using (Stream stream = new FileStream(phtml, FileMode.Open))
            {
                Encoding encoding = Encoding.GetEncoding("utf-8");
                using (StreamReader streamReader = new StreamReader(stream, encoding))
                {
                    string text = streamReader.ReadToEnd();

                    // Only the exact text css_screen.css is replaced; a page without it is written
                    // back unchanged.
                    string printText = text.Replace("css_screen.css", "css_print.css");

                    using (StreamWriter streamWriter = new StreamWriter(stream, encoding))
                    {
                        // Truncating to zero drops the old content and also moves the position
                        // back to the start, where the reader had left it at the end; without it
                        // the new text would be appended.
                        stream.SetLength(0L);
                        streamWriter.Write(printText);
                    }
                }
            }
        }

        /// <summary>
        /// 获取html字符串
        /// </summary>
        /// <returns>                          </returns>
        public static string GetHtml(string htmlfile)
        {
            using (Stream stream = new FileStream(htmlfile, FileMode.Open))
            {
                Encoding encoding = Encoding.UTF8;
                using (StreamReader streamReader = new StreamReader(stream, encoding))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        public static void SaveHtml(string htmlString, string sFile)
        {
            // A new GUID per call keeps separate conversions from writing the same temp file.
            string tempHtml = System.IO.Path.Combine(AppHelper.AppTempCopeDir, $"{Guid.NewGuid()}.html");
            var hDoc = new HtmlDocument();
            hDoc.LoadHtml(htmlString);
            hDoc.Save(tempHtml);

            // 将html转成pdf
            HtmltoPdf(tempHtml, sFile);
        }

        public static void HtmlTempleteToPdf(string nodeName, string fjName, string imagePath, string pdfPath)
        {
            string tempHtml = System.IO.Path.Combine(AppHelper.AppTempCopeDir, $"{Guid.NewGuid()}.html");
            File.Copy(AppHelper.HtmlTempletePath, tempHtml, true);

            var htmlString = GetHtml(tempHtml);
            // Example: a template holding {0} {1} <img src="{2}"> with nodeName A, fjName B and
            // imagePath c.png becomes A B <img src="c.png">.
            var newHtmlString = htmlString.Replace("{0}", nodeName).Replace("{1}", fjName).Replace("{2}", imagePath);
            SaveHtml(newHtmlString, pdfPath);
        }
    }
}
