/*
 * Receives a check's detail map, grouped by key, in the form ICheck.CheckResultData exposes it.
 */
using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;

namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 检查明细显示
    /// </summary>
    public interface ICheckDetail
    {
        void ShowDetail(Dictionary<string, List<CheckResultData>> lists);
    }
}
