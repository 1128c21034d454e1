using System;
using System.IO;
using PDFReader.RENVARA;
using Xunit;

namespace Tests.PDF
{
    /// <summary>
    /// 012's seal record (PdfSignXml.xml beside the sealed PDF), written the way its
    /// SaveSignInfoToXml writes it after a seal (1) and after a seal is deleted (0). The module
    /// itself is a WPF control, so the test enters at its TbzcChoseDataManager.
    /// </summary>
    public class SignRecordTests
    {
        private static void SaveSignInfo(string xmlPath, string pdfName, int value)
        {
            if (!File.Exists(xmlPath))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\GetSignXml\\PdfSignXml.xml"), xmlPath, true);
            var manager = new TbzcChoseDataManager(xmlPath);
            var data = manager.GetCreateSignChoseData();
            var items = data.PdfSignList[0].PdfSignItemList;
            var found = items.Find(a => a.Name.Equals(pdfName));
            if (found != null)
                items.Remove(found);
            items.Add(new PdfSignData { Name = pdfName, Value = value });
            Assert.True(manager.SaveTjInfoFile(data));
        }

        [Fact]
        public void Seal_record_is_written_after_a_seal_and_cleared_after_a_delete()
        {
            using (var dir = new TempDir())
            {
                var xml = dir.File("PdfSignXml.xml");
                SaveSignInfo(xml, "商务标.pdf", 1);
                SaveSignInfo(xml, "技术标.pdf", 1);
                var record = Assert.Single(new TbzcChoseDataManager(xml).GetCreateSignChoseData().PdfSignList).PdfSignItemList;
                Assert.Equal(new[] { "商务标.pdf", "技术标.pdf" }, record.ConvertAll(s => s.Name));
                Assert.Equal(new[] { 1, 1 }, record.ConvertAll(s => s.Value));

                SaveSignInfo(xml, "商务标.pdf", 0);
                record = new TbzcChoseDataManager(xml).GetCreateSignChoseData().PdfSignList[0].PdfSignItemList;
                Assert.Equal(1, record.Find(s => s.Name == "技术标.pdf").Value);
                Assert.Equal(0, Assert.Single(record, s => s.Name == "商务标.pdf").Value);
            }
        }
    }
}
