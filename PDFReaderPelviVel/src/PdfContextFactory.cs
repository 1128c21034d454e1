using PMSCommonApi.PDF;

namespace PDFReader.PelviVel
{
    /// <summary>
    /// Hands out a new PelviVel context on every call, so callers never share an instance.
    /// </summary>
    class PdfContextFactory : IPdfContextFactory
    {
        public IPdfContext CreatePdfContext()
        {
            return new PelviVel();
        }
    }
}
