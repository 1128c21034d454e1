namespace ServiceContract.drarolia.InputSS
{
    /// <summary>
    /// 清单导入服务（完整性检查时取用）
    /// </summary>
    public interface IIputSs
    {
    }
}
