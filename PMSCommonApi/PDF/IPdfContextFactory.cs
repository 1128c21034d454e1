namespace PMSCommonApi.PDF
{
    /// <summary>
    /// Registered by each reader bundle, by type and under the reader's name.
    /// </summary>
    public interface IPdfContextFactory
    {
        IPdfContext CreatePdfContext();
    }
}
