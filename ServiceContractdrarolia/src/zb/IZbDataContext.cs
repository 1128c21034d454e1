/*
 * Contract for an opened tender project. It carries the deserialized project, input-interface,
 * business and review configurations, together with the temporary and build paths, the file name
 * and the version numbers. Every configuration has a setter, so a builder can replace a whole
 * configuration object in place. Load and Save report their outcome as booleans.
 */
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;

namespace ServiceContract.drarolia.zb
{
    /// <summary>
    /// 招标数据上下文：解开的招标工程目录（TemporaryPath）、生成目录（BuildPath）和其中的配置
    /// </summary>
    public interface IZbDataContext
    {
        /// <summary>
        /// 工程类型标书（true）或建筑工程标书
        /// </summary>
        bool IsConstructionPrj { get; set; }

        /// <summary>
        /// 工程配置（TemporaryPath 下的 Configuration.xml）
        /// </summary>
        Configuration Configuration { get; set; }

        /// <summary>
        /// 输入接口配置（InputInterface.xml）
        /// </summary>
        InputInterface InputInterfaceConfig { get; set; }

        /// <summary>
        /// 商务标配置（BusConf.xml）
        /// </summary>
        BusConf BusConfConfig { get; set; }

        /// <summary>
        /// 评审配置（ReviewConfiguration.xml）
        /// </summary>
        ZbReviewConfiguration ReviewConig { get; set; }

        /// <summary>
        /// Kept separate from FileName and from ProjectName, which has only a getter.
        /// </summary>
        string QDProjectName { get; set; }

        string TemporaryPath { get; set; }

        string BuildPath { get; set; }

        string FileName { get; set; }

        string ProjectName { get; }

        bool Load();

        bool Save();

        BidFileType BidFileType { get; set; }

        EditMode EditMode { get; set; }

        int MajVer { get; set; }

        int MinVer { get; set; }
    }
}
