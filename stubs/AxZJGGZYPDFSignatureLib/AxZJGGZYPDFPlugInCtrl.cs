// Stands in for the vendor's PDF signature control (AxZJGGZYPDFPlugInCtrl): a PDF opened is read for
// its page count and for the signatures it holds, which are counted and listed by signer name.
using System.ComponentModel;
using System.Linq;
using System.Security;
using iTextSharp.text.pdf;

namespace AxZJGGZYPDFSignatureLib
{
    public class AxZJGGZYPDFPlugInCtrl : ISupportInitialize
    {
        private int pageCount;
        private string[] signers = new string[0];

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Opens the file; the user name and password of a protected file are not stood in.</summary>
        public void Ep_OpenFile(string fileName, string user, string password)
        {
            var reader = new PdfReader(fileName);
            try
            {
                var fields = reader.AcroFields;
                pageCount = reader.NumberOfPages;
                signers = fields.GetSignatureNames().Select(n => fields.GetSignatureDictionary(n).GetAsString(PdfName.Name)?.ToUnicodeString() ?? n).ToArray();
            }
            finally
            {
                reader.Close();
            }
        }

        public void Ep_CloseFile()
        {
            pageCount = 0;
            signers = new string[0];
        }

        public int Ep_GetPageCount() => pageCount;

        public int Ep_GetSignatureCount() => signers.Length;

        /// <summary>&lt;signatures&gt;&lt;signInfo&gt;&lt;sealName&gt;name&lt;/sealName&gt;&lt;/signInfo&gt;...&lt;/signatures&gt;</summary>
        public string Ep_GetSignatureData() =>
            "<signatures>" + string.Concat(signers.Select(s => "<signInfo><sealName>" + SecurityElement.Escape(s) + "</sealName></signInfo>")) + "</signatures>";
    }
}
