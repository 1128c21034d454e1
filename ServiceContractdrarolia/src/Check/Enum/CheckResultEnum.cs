/*
 * Values rank not-started 0, pass 1 and fail 2, and each Description attribute carries the label
 * shown.
 */
using System.ComponentModel;

namespace ServiceContract.drarolia.Check.Enum
{
    /// <summary>
    /// 检查项结论。按值降序排列时不通过的排在最前
    /// </summary>
    public enum CheckResultEnum
    {
        [Description("未检查")]
        NotStart = 0,
        [Description("通过")]
        Pass = 1,
        [Description("不通过")]
        Fail = 2
    }
}
