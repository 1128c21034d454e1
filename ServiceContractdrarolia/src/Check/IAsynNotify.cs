namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 后台任务的进度通知
    /// </summary>
    public interface IAsynNotify
    {
        /// <summary>
        /// 开始，total 为总工作量
        /// </summary>
        void Start(double total);

        /// <summary>
        /// 前进 work 个工作量
        /// </summary>
        void Advance(double work, string message = "");

        void Complete();

        void Cancel(string message);
    }
}
