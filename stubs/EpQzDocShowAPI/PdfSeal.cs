// Stand-in for the seal the vendor's viewer puts with the CA key: a copy of the PDF with one more
// (invisible) signature field, appended so earlier seals stay. Its signature dictionary names the
// key's holder (/Name) and holds in /Contents the key's signature of the hex SHA-256 of the signed
// byte ranges (/Filter /CaKey: no PKCS#7, the key has no certificate).
using System;
using System.IO;
using System.Security.Cryptography;
using System.util;
using iTextSharp.text.pdf;
using ServiceContract.drarolia.tb;

namespace EpQzDocShowAPI
{
    internal static class PdfSeal
    {
        private const int ContentsSize = 512;

        public static void Write(string source, string sealedCopy, ICaService ca)
        {
            if (!ca.Init() || !ca.SelectCaCert())
                throw new InvalidOperationException(ca.GetLastErrorText());
            var reader = new PdfReader(source);
            try
            {
                using (var fs = new FileStream(sealedCopy, FileMode.Create))
                    Seal(reader, fs, ca);
            }
            finally
            {
                reader.Close();
            }
        }

        private static void Seal(PdfReader reader, FileStream fs, ICaService ca)
        {
            var appearance = PdfStamper.CreateSignature(reader, fs, '\0', null, true).SignatureAppearance;
            appearance.CryptoDictionary = new PdfSignature(new PdfName("CaKey"), new PdfName("rsa.sha256"))
            {
                Name = ca.GetCertificateName(),
                Date = new PdfDate(appearance.SignDate)
            };
            appearance.PreClose(new NullValueDictionary<PdfName, int> { [PdfName.Contents] = ContentsSize * 2 + 2 });
            string hash, signData;
            using (var sha = SHA256.Create())
                hash = BitConverter.ToString(sha.ComputeHash(appearance.RangeStream)).Replace("-", "");
            if (!ca.SignString(hash, out signData))
                throw new InvalidOperationException(ca.GetLastErrorText());
            var contents = new byte[ContentsSize];
            var signature = Convert.FromBase64String(signData);
            Array.Copy(signature, contents, signature.Length);
            var update = new PdfDictionary();
            update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
            appearance.Close(update);
        }
    }
}
