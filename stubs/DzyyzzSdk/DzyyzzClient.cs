// Stand-in for the e-business-licence service client. No such server can be reached here: no QR
// code is issued, no scan result comes back, and no signature verifies.

namespace DzyyzzSdk
{
    /// <summary>
    /// Client of the e-business-licence service: QR login codes and signature checks.
    /// </summary>
    public class DzyyzzClient
    {
        /// <summary>
        /// The service's answer to a QR request (its text); null when no server answers.
        /// </summary>
        public string CreateQR(string request)
        {
            return null;
        }

        /// <summary>
        /// The scan result of a QR code (its text); null when no server answers.
        /// </summary>
        public string QueryQRResult(string request)
        {
            return null;
        }

        /// <summary>
        /// True when the service confirms the signature; with no server, none is confirmed.
        /// </summary>
        public bool VerifySign(string orgName, string orderCode, string signature)
        {
            return false;
        }
    }
}
