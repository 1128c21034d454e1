using System.IO;
using System.Windows;
using PMSCommonApi.PDF;
using ServiceContract.drarolia.Consts;

namespace PMSCore.View
{
    /// <summary>
    /// Shows the tender's PDF (zb.pdf in the open project's folder) in a PDF reader module.
    /// </summary>
    public partial class BrowseZbPdf : Window
    {
        public BrowseZbPdf()
        {
            InitializeComponent();
            var svr = BundleActivator.GetModuleSvr();
            var part = svr?.CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara, "", "", "")
                       ?? svr?.CreateModule(null, PdfReaderUtils.StrModuleToken, "", "", "");
            PdfHost.Content = part;
            (part as IPdfReader)?.OpenFile(Path.Combine(BundleActivator.PrjTemporaryDir, PmsConsts.Zbpdf));
        }
    }
}
