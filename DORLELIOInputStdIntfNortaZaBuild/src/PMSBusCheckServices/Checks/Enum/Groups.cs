using System.ComponentModel;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum
{
    /// <summary>
    /// 分组.
    /// </summary>
    public enum Groups
    {
        /// <summary>
        /// 默认
        /// </summary>
        [Description("全部数据")]
        All = 0,

        /// <summary>
        /// 取费表
        /// </summary>
        [Description("取费表")]
        Fee,

        /// <summary>
        /// 单一清单
        /// </summary>
        [Description("单一清单")]
        SingleItem,

        /// <summary>
        /// 单一分部
        /// </summary>
        [Description("单一分部")]
        SingleSection,

        /// <summary>
        /// 单一定额
        /// </summary>
        [Description("单一定额")]
        SingleQuota,

        /// <summary>
        /// 安全施工
        /// </summary>
        [Description("安全施工")]
        Aqsg
    }
}
