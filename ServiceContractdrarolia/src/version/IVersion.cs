namespace ServiceContract.drarolia.version
{
    /// <summary>
    /// 程序版本信息（version.ini）
    /// </summary>
    public interface IVersion
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        string AreaName { get; }

        /// <summary>
        /// 地区编号
        /// </summary>
        string AreaNo { get; }

        /// <summary>
        /// 别名
        /// </summary>
        string AliasName { get; }

        /// <summary>
        /// 版本号
        /// </summary>
        string VerNo { get; }

        /// <summary>
        /// 软件名称
        /// </summary>
        string SoftName { get; }

        /// <summary>
        /// 版本文件是否读取成功
        /// </summary>
        bool Loaded { get; }
    }
}
