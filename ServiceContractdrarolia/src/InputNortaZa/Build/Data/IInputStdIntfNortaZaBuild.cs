namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
    /// <summary>
    /// 浙江省建设工程计价成果文件（XML）导入：校验后写入数据库、检查并生成报表
    /// </summary>
    public interface IInputStdIntfNortaZaBuild
    {
        /// <summary>
        /// 最近一次导入的计价文件数据
        /// </summary>
        浙江省建设工程计价成果文件数据标准 PrjInformation { get; set; }

        /// <summary>
        /// 导入计价文件 aXmlFile 到数据库 adbFile，按 reportPath 下的报表配置生成 outpdf
        /// </summary>
        void XmlToDb(string aXmlFile, string adbFile, string reportPath, string outpdf, long loc = 10);

        /// <summary>
        /// 读取数据库中的计价锁号
        /// </summary>
        string GetLockNumber(string dbFile);
    }
}
