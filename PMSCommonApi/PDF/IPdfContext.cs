using System.Collections.Generic;

namespace PMSCommonApi.PDF
{
    /// <summary>
    /// A reader's file services without a view: seal count, page count, seal holders, merge.
    /// </summary>
    public interface IPdfContext
    {
        int GetSignCount(string filename);

        int GetPageNum(string filename);

        /// <summary>
        /// "CN=holder" entries, one per seal (the list ends with an empty entry).
        /// </summary>
        List<string> GetSignInfoList(string filename);

        bool MergePdfFile(string sourceFile, string destFile, string mergeInfo);
    }
}
