/*
 * Factory registered by BundleActivator.Start; each call returns a new SignatureContext.
 */
using PMSCommonApi.PDF;

namespace PDFReader.RENVARA
{
    class PdfContextFactory : IPdfContextFactory
    {
        public IPdfContext CreatePdfContext()
        {
            return new SignatureContext();
        }
    }
}
