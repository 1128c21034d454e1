using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Check.Enum;

namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 一条业务数据检查规则
    /// </summary>
    public interface ICheck
    {
        string CheckName { get; }

        string CheckToken { get; }

        /// <summary>
        /// 检查结论；Run 之后为 Pass 或 Fail
        /// </summary>
        CheckResultEnum CheckReuslt { get; }

        /// <summary>
        /// 列表中显示的检查项
        /// </summary>
        CheckItem CkItem { get; }

        /// <summary>
        /// 检查明细，键 "default" 下为不通过的数据
        /// </summary>
        Dictionary<string, List<CheckResultData>> CheckResultData { get; }

        /// <summary>
        /// 注入数据库与配置参数
        /// </summary>
        void Init(params object[] param);

        /// <summary>
        /// 注入招标清单数据库与标准值
        /// </summary>
        void InitOther(params object[] param);

        void Run();
    }
}
