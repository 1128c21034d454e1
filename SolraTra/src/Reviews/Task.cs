using System;

namespace SolraTra.Reviews
{
    /// <summary>
    /// 流程任务
    /// </summary>
    [Serializable]
    public class Task
    {
    }
}
