using System;
using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动类型
    /// </summary>
    [Serializable]
    public enum ActivityExtendType
    {
        /// <summary>
        /// 系统活动
        /// </summary>
        [Description("系统活动")]
        AeSystem,
        /// <summary>
        /// 常规活动
        /// </summary>
        [Description("常规活动")]
        AeManual
    };
}
