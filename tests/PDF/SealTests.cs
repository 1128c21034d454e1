using System;
using System.IO;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PDFReader.RENVARA;
using Xunit;

namespace Tests.PDF
{
    /// <summary>
    /// 012's seal round trip ("iPassCAHR"): the viewer's afterSignPDF copies the sealed copy over the
    /// open file and records it (SaveSignInfoToXml, 1 after a seal), 002's build check reads the
    /// record and 012's PDF context counts the seals. The viewer module and its event handler are a
    /// WPF control Mono cannot load, so the tests enter at the non-WPF code on that path.
    /// </summary>
    public class SealTests
    {
        /// <summary>Appends a PKCS#7 signature (adbe.pkcs7.sha1) of a self-signed certificate for the signer.</summary>
        private static void Seal(string file, string signer)
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            var pair = keys.GenerateKeyPair();
            var cert = new X509V3CertificateGenerator();
            cert.SetSerialNumber(BigInteger.One);
            cert.SetIssuerDN(new X509Name("CN=" + signer));
            cert.SetSubjectDN(new X509Name("CN=" + signer));
            cert.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cert.SetNotAfter(DateTime.UtcNow.AddDays(1));
            cert.SetPublicKey(pair.Public);
            var bytes = File.ReadAllBytes(file);
            var reader = new PdfReader(bytes);
            using (var fs = new FileStream(file, FileMode.Create))
            {
                var stamper = PdfStamper.CreateSignature(reader, fs, '\0', null, true);
                stamper.SignatureAppearance.SetCrypto(pair.Private, new[] { cert.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private)) }, null, PdfSignatureAppearance.WincerSigned);
                stamper.Close();
            }
        }

        [Fact]
        public void A_sealed_copy_is_counted_with_its_signers()
        {
            using (var dir = new TempDir())
            {
                var file = PdfFiles.Make(dir.File("商务标.pdf"), 2);
                var context = new PdfContextFactory().CreatePdfContext();
                Assert.Equal(0, context.GetSignCount(file));
                Assert.Equal(new[] { "" }, context.GetSignInfoList(file));

                Seal(file, "张三");
                Seal(file, "李四");
                Assert.Equal(2, context.GetSignCount(file));
                Assert.Equal(new[] { "CN=张三", "CN=李四", "" }, context.GetSignInfoList(file));
                Assert.Equal(2, context.GetPageNum(file));
            }
        }

        [Fact]
        public void A_seal_recorded_in_the_shipped_record_is_found_by_the_build_check()
        {
            using (var dir = new TempDir())
            {
                var xml = dir.File("PdfSignXml.xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\GetSignXml\\PdfSignXml.xml"), xml);
                var record = new TbzcChoseDataManager(xml);
                var data = record.GetCreateSignChoseData();
                Assert.Empty(Assert.Single(data.PdfSignList).PdfSignItemList);
                data.PdfSignList[0].PdfSignItemList.Add(new PdfSignData { Name = "商务标.pdf", Value = 1 });
                Assert.True(record.SaveTjInfoFile(data));

                var read = new global::ServiceContract.drarolia.BidTbzc.TbzcChoseDataManager(xml).GetCreatSignChoseData();
                Assert.Equal(1, Assert.Single(read.PdfSignList[0].PdfSignItemList, s => s.Name == "商务标.pdf").Value);
            }
        }
    }
}
