using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.zb
{
    /// <summary>
    /// 打开、保存招标（控制价）工程，生成招标文件
    /// </summary>
    public interface IZbDataContextBuilder
    {
        /// <summary>
        /// 由已解开的招标文件目录生成数据上下文
        /// </summary>
        IZbDataContext CreateDataContext(string unzipPath);

        /// <summary>
        /// 打开招标项目、补充工程项目、招标文件或控制价文件；失败为 null
        /// </summary>
        IZbDataContext CreateDataContext(string rootpath, string filename);

        FileType GetFileType(string filename);

        /// <summary>
        /// 保存工程（非正式文件）
        /// </summary>
        bool SaveDataContext(IZbDataContext dataContext);

        /// <summary>
        /// 生成招标文件（控制价工程生成控制价文件）
        /// </summary>
        bool ReleaseZbFile(IZbDataContext dataContext, string filename);
    }
}
