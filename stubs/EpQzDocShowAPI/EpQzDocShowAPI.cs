// Stand-in for the vendor's JS bridge (EpQzDocShowAPI) that drives its H5 PDF viewer page in a
// Chromium browser. There is no page here: the bridge reports the viewer ready once the browser
// has an address, and keeps the open file and the toolbar buttons' visibility.
using System;
using System.Collections.Generic;
using CefSharp.WinForms;

namespace EpQzDocShowAPI
{
    public class EpQzDocShowAPI
    {
        private readonly Dictionary<int, bool> _toolBarButtons = new Dictionary<int, bool>();
        private ChromiumWebBrowser _browser;
        private IQzEvent _qzEvent;
        private bool _ready;

        private JsEvent _jsEvent;
        private string _openedFile;

        public void getInstance(ChromiumWebBrowser browser, IQzEvent qzEvent, string option, JsEvent jsEvent)
        {
            _browser = browser;
            _qzEvent = qzEvent;
            _jsEvent = jsEvent;
            _browser.AddressChanged += (s, e) => NotifyReady();
            NotifyReady();
        }

        private void NotifyReady()
        {
            if (_ready || string.IsNullOrEmpty(_browser?.Address))
                return;
            _ready = true;
            _qzEvent?.init();
        }

        public void openFile(string fileName)
        {
            if (!_ready)
                throw new InvalidOperationException("viewer not ready");
            _openedFile = fileName;
        }

        public void closeFile()
        {
            _openedFile = null;
        }

        public void showToolBarButton(int button, bool show)
        {
            _toolBarButtons[button] = show;
        }
    }
}
