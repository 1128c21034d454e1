namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 业务数据检查界面
    /// </summary>
    public interface ICheckView
    {
        /// <summary>
        /// 检查数据库；有强制项不通过时返回 false
        /// </summary>
        bool DoCheck(string dbFile, bool isKzjPrj = false);
    }
}
