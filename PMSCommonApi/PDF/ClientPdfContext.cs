using System.Collections.Generic;

namespace PMSCommonApi.PDF
{
    /// <summary>
    /// The files a viewer shows, in order.
    /// </summary>
    public class ClientPdfContext
    {
        public List<IPdfFile> Files { get; } = new List<IPdfFile>();

        public int FileCount => Files.Count;
    }
}
