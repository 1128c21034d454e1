namespace PMSCommonApi.PDF
{
    /// <summary>
    /// How a reader shows a document (which toolbar and seal buttons it offers).
    /// </summary>
    public enum PdfBrowerType
    {
        Read,
        ReadOnly,
        EditAndRead,
        Check,
        VIEW,
        EDIT,
        TuoGu,
        Ex,
        bptFreeFile,
        Webbrowser
    }
}
