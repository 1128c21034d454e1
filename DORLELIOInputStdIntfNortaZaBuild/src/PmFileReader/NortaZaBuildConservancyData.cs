using ServiceContract.drarolia.InputNortaZa.Build.Data;

namespace DORLELIO.InputStdIntfNortaZaBuild.PmFileReader
{
    /// <summary>
    /// 导入数据的静态存放类
    /// </summary>
    public static class NortaZaBuildConservancyData
    {
        /// <summary>
        /// xml对像
        /// </summary>
        public static 浙江省建设工程计价成果文件数据标准 NortaZaBuildConservancyxml;
    }
}
