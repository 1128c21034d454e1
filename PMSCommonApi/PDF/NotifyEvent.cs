namespace PMSCommonApi.PDF
{
    /// <summary>
    /// A viewer's notification (e.g. its print request) handed to the host.
    /// </summary>
    public delegate void NotifyEvent(IPdfViewer viewer);
}
