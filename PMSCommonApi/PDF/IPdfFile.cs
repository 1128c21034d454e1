namespace PMSCommonApi.PDF
{
    /// <summary>
    /// One PDF of a viewer's context: its token and file name.
    /// </summary>
    public interface IPdfFile
    {
        string Token { get; set; }

        string FileName { get; set; }
    }
}
