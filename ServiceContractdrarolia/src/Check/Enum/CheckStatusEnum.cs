/*
 * Run states are numbered 0 to 3 in progress order, with Error last; Description attributes hold
 * the labels shown.
 */
using System.ComponentModel;

namespace ServiceContract.drarolia.Check.Enum
{
    /// <summary>
    /// 检查项的运行状态
    /// </summary>
    public enum CheckStatusEnum
    {
        [Description("未开始")]
        NotStart = 0,
        [Description("检查中")]
        Start = 1,
        [Description("已完成")]
        End = 2,
        [Description("出错")]
        Error = 3
    }
}
