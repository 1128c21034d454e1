using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.zb
{
    /// <summary>
    /// 招标数据上下文
    /// </summary>
    public interface IZbDataContext
    {
        /// <summary>
        /// 输入接口配置（InputInterface.xml）
        /// </summary>
        InputInterface InputInterfaceConfig { get; }
    }
}
