namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 工程使用的CA类别
    /// </summary>
    public enum CaType
    {
        /// <summary>
        /// 默认CA
        /// </summary>
        Ma = 0,
        /// <summary>
        /// BJCA
        /// </summary>
        Bjca = 1
    }
}
