// Stand-in for the vendor bridge's object bound into the browser page: it carries the viewer's
// settings (licence key, PDF type, CA type, sign mode) and the callbacks.
using CefSharp.WinForms;

namespace EpQzDocShowAPI
{
    public class JsEvent
    {
        private readonly ChromiumWebBrowser _browser;
        private readonly IQzEvent _qzEvent;
        private readonly string _userName, _password, _licenseKey, _pdfType, _caType, _signMode;

        public JsEvent(ChromiumWebBrowser browser, IQzEvent qzEvent, string userName, string password,
            string licenseKey, string pdfType, string caType, string signMode)
        {
            _browser = browser;
            _qzEvent = qzEvent;
            _userName = userName;
            _password = password;
            _licenseKey = licenseKey;
            _pdfType = pdfType;
            _caType = caType;
            _signMode = signMode;
        }

        /// <summary>The CA type the viewer seals with.</summary>
        internal string CaType => _caType;
    }
}
