using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 投标数据上下文：解开的工程目录（TemporaryPath）、生成目录（BuildPath）和其中的配置
    /// </summary>
    public interface ITbDataContext
    {
        /// <summary>
        /// 工程配置（TemporaryPath 下的 Configuration.xml）
        /// </summary>
        Configuration Configuration { get; }

        /// <summary>
        /// 生成投标文件用的配置（CopyConfiguration 取得的副本）
        /// </summary>
        Configuration BulidConfiguration { get; set; }

        /// <summary>
        /// 输入接口配置（InputInterface.xml）
        /// </summary>
        InputInterface InputInterfaceConfig { get; set; }

        /// <summary>
        /// 以当前配置复制出 BulidConfiguration（附件清空）
        /// </summary>
        void CopyConfiguration();

        string TemporaryPath { get; set; }

        string BuildPath { get; set; }

        string QdProjectName { get; set; }

        /// <summary>
        /// 工程文件名（含目录）
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// 保存工程时的文件名
        /// </summary>
        string SaveProjectName { get; set; }

        /// <summary>
        /// 无目录、无扩展名的文件名
        /// </summary>
        string ProjectName { get; }

        BidFileType BidFileType { get; set; }

        EditMode EditMode { get; set; }

        int MajVer { get; set; }

        int MinVer { get; set; }

        /// <summary>
        /// 加密方式（附加参数 JM_Class）
        /// </summary>
        string JmClass { get; }

        bool Load();

        /// <summary>
        /// 把配置写回 TemporaryPath 和 BuildPath
        /// </summary>
        bool Save();
    }
}
