// Stand-in for the vendor's JS bridge (EpQzDocShowAPI) that drives its H5 PDF viewer page in a
// Chromium browser. There is no page here: the bridge reports the viewer ready once the browser
// has an address, and keeps the open file and the toolbar buttons' visibility. In the browser
// control it shows the open file's name and, while the seal button 33 is shown, a seal and a
// delete-seal button: seal writes a sealed copy of the open file (PdfSeal, with the CA key of the
// viewer's CA type) to workspace\{name}.pdf under the program's folder and calls back
// afterSignPDF with a URL whose last segment is that name; delete-seal calls back
// afterDelSignature. With no file open both buttons do nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CaKey;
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

        private readonly Label _fileName = new Label { Dock = DockStyle.Top };
        private readonly Button _seal = new Button { Text = "签章", Visible = false, Top = 30, Width = 100 };
        private readonly Button _delSeal = new Button { Text = "删除签章", Visible = false, Top = 30, Left = 110, Width = 100 };

        public void getInstance(ChromiumWebBrowser browser, IQzEvent qzEvent, string option, JsEvent jsEvent)
        {
            _browser = browser;
            _qzEvent = qzEvent;
            _jsEvent = jsEvent;
            _browser.Controls.AddRange(new Control[] { _fileName, _seal, _delSeal });
            _seal.Click += (s, e) => Seal();
            _delSeal.Click += (s, e) =>
            {
                if (_openedFile != null)
                    _qzEvent.afterDelSignature();
            };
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
            _fileName.Text = Path.GetFileName(fileName);
        }

        public void closeFile()
        {
            _openedFile = null;
            _fileName.Text = "";
        }

        public void showToolBarButton(int button, bool show)
        {
            _toolBarButtons[button] = show;
            if (button == 33)
                _seal.Visible = _delSeal.Visible = show;
        }

        private void Seal()
        {
            if (_openedFile == null)
                return;
            var name = Guid.NewGuid().ToString("N");
            var workspace = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workspace");
            try
            {
                Directory.CreateDirectory(workspace);
                PdfSeal.Write(_openedFile, Path.Combine(workspace, name + ".pdf"), new CaServiceFactory().CreateCaService(_jsEvent.CaType));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "签章失败");
                return;
            }
            _qzEvent.afterSignPDF(new Uri(new Uri(_browser.Address), "/workspace/" + name + ".pdf").ToString());
        }
    }
}
