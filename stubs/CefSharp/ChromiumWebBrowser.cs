// Stand-in for CefSharp.WinForms.ChromiumWebBrowser (a WinForms control hosting Chromium): a plain
// control that holds the address it was given; no page is rendered. A bridge bound to it learns
// when the address is set through AddressChanged.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private string _address;

        public ChromiumWebBrowser(string address)
        {
            Cef.EnsureInitialized();
            _address = address;
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                AddressChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler AddressChanged;
    }
}
