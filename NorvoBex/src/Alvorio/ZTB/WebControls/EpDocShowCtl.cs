/*
 * Declares an ASP.NET server control that the designer can drop onto a page, plus four nested
 * classes that each implement the two-member IPdf contract. Apart from ValidateServerCertificate,
 * every method shown returns a fixed value: null for strings and builders, 0 for counts, true for
 * HasSeal and IsNull, and false for SignCheck. The nested classes hold no fields and share no
 * state with the control or with one another, so their methods can be called in any order.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Alvorio.ZTB.WebControls
{
    /// <summary>
    /// The designer replaces {0} with the tag prefix registered for this assembly when it writes
    /// the control's markup.
    /// </summary>
    [ToolboxData("<{0}:EpDocShowCtl runat=server></{0}:EpDocShowCtl>")]
    [DefaultProperty("Text")]
    public class EpDocShowCtl : WebControl
    {
        /// <summary>
        /// Code that holds an IPdf can swap among the four classes, but it can reach only these two
        /// members; members such as GetSealCnt need the concrete type.
        /// </summary>
        public interface IPdf
        {
            /// <summary>
            /// Each implementation here returns null for any idx and key, so callers must handle a
            /// null result.
            /// </summary>
            string GetImgStr(int idx, string strLicenseKey);
            string GetQZEndTime(string strLic);
        }
        /// <summary>
        /// As written, GetSealCnt returns 0 while HasSeal returns true, so a seal count cannot be
        /// inferred from HasSeal or the reverse; SignCheck checks nothing here and so accepts no
        /// signature.
        /// </summary>
        public class PDF29 : IPdf
        {
            public int GetSealCnt(string pdfPath)
            {
                return 0;
            }
            public bool HasSeal(string PDFPath)
            {
                return true;
            }
            public string GetImgStr(int idx, string strLicenseKey)
            {
                return null;
            }
            private string GetDomain(string host)
            {
                return null;
            }
            private string GetCertID()
            {
                return null;
            }
            private string QueryService(string address, string parameters)
            {
                return null;
            }
            /// <summary>
            /// Returns true only when the flags value is exactly None; any set flag, such as
            /// RemoteCertificateNameMismatch, gives false.
            /// </summary>
            private static bool ValidateServerCertificate(object sender, object certificate, object chain, SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }
            /// <summary>
            /// Returns true whatever rtn holds, including a non-empty string.
            /// </summary>
            public bool IsNull(string rtn)
            {
                return true;
            }
            public string GetSn()
            {
                return null;
            }
            public string GetSnByEP()
            {
                return null;
            }
            public string GetDn()
            {
                return null;
            }
            public bool SignCheck(string pdfPath, string pin, string LicenseKey)
            {
                return false;
            }
            public string GetQZEndTime(string strLic)
            {
                return null;
            }
        }
        public class PDF38 : IPdf
        {
            /// <summary>
            /// The result is null, so a caller that calls Append on it gets a
            /// NullReferenceException.
            /// </summary>
            public StringBuilder CreateJSObject()
            {
                return null;
            }
            public int GetSealCnt(string pdfPath)
            {
                return 0;
            }
            public bool HasSeal(string PDFPath)
            {
                return true;
            }
            public string GetImgStr(int idx, string strLicenseKey)
            {
                return null;
            }

            /// <summary>
            /// Because the count is 0, a loop from 0 up to this count that calls GetImgStr runs no
            /// iterations.
            /// </summary>
            public int GetImgCnt(string strLicenseKey)
            {
                return 0;
            }
            public bool SignCheck(string pdfPath, string pin, string LicenseKey)
            {
                return false;
            }
            public string GetQZEndTime(string strLic)
            {
                return null;
            }
        }
        public class PDF152 : IPdf
        {
            /// <summary>
            /// The parent argument is never read, and the result is null.
            /// </summary>
            public string SignEvent(EpDocShowCtl parent)
            {
                return null;
            }
            public StringBuilder CreateJSObject()
            {
                return null;
            }
            public int GetSealCnt(string pdfPath)
            {
                return 0;
            }
            public bool HasSeal(string PDFPath)
            {
                return true;
            }
            /// <summary>
            /// This method is not part of IPdf, so it can be reached only through a PDF152
            /// reference.
            /// </summary>
            public string GetImgStrXS(int idx, string strLic)
            {
                return null;
            }
            public string GetImgStr(int idx, string strLicenseKey)
            {
                return null;
            }

            public int GetImgCnt(string strLicenseKey)
            {
                return 0;
            }
            public bool SignCheck(string pdfPath, string pin, string LicenseKey)
            {
                return false;
            }
            public string GetQZEndTime(string strLic)
            {
                return null;
            }
        }
        /// <summary>
        /// This class defines only the two IPdf members and no others.
        /// </summary>
        public class PDF200 : IPdf
        {
            public string GetImgStr(int idx, string strLicenseKey)
            {
                return null;
            }
            public string GetQZEndTime(string strLic)
            {
                return null;
            }
        }
        /// <summary>
        /// Adds nothing to the parameterless WebControl constructor, which renders the control as a
        /// span element.
        /// </summary>
        public EpDocShowCtl()
        {
        }
    }
}
