/*
 * Contract for opening, creating, saving and releasing bid projects. A data context comes either
 * from a file on disk or from a tender data context (IZbDataContext). ReleaseBidFile writes a data
 * context out as the released bid file, reporting success as a bool.
 */
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;

namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 打开、新建、保存投标工程，生成加密签名的投标文件
    /// </summary>
    public interface ITbDataContextBuilder
    {
        /// <summary>
        /// 打开投标项目或投标文件（加密的投标文件先验签、解密）；失败为 null
        /// </summary>
        ITbDataContext CreateDataContext(string rootpath, string filename);

        /// <summary>
        /// 由招标文件新建投标工程
        /// </summary>
        ITbDataContext CreateDataContext(IZbDataContext zbDataContext, string filename);

        FileType GetFileType(string filename);

        /// <summary>
        /// 生成（加密、签名）投标文件
        /// </summary>
        bool ReleaseBidFile(ITbDataContext tbDataContext, string filename);

        bool SaveDataContext(ITbDataContext dataContext);

        bool SaveDataContextUseBuild(ITbDataContext dataContext);
    }
}
