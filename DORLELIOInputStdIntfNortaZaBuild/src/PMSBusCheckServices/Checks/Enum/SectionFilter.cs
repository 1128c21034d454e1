using System.ComponentModel;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum
{
    /// <summary>
    /// 局部元素的筛选条件.
    /// </summary>
    public enum SectionFilter
    {
        /// <summary>
        /// 1.全局
        /// </summary>
        [Description("所有数据")]
        All,

        /// <summary>
        /// 2.分部
        /// </summary>
        [Description("分部")]
        Section,

        /// <summary>
        /// 3.清单
        /// </summary>
        [Description("清单")]
        Item,

        /// <summary>
        /// 4.定额
        /// </summary>
        [Description("定额")]
        Quota,

        /// <summary>
        /// 5.技术措施-招标
        /// </summary>
        [Description("招标技术措施项目")]
        TenderTechMeasure,

        /// <summary>
        /// 6.技术措施-投标
        /// </summary>
        [Description("投标技术措施项目")]
        BidTechMeasure,
    }
}
