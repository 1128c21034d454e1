using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 活动类型
    /// </summary>
    [Serializable]
    public enum EasyWorkFlowActivityType
    {
        /// <summary>
        /// 初始化活动，业务过程的第一个活动
        /// </summary>
        [XmlEnum("0")]
        [Description("初始化活动，业务过程的第一个活动")]
        AtInitial,
        /// <summary>
        /// 常规交互活动: 实际的业务环节，在前台对应实际的应用逻辑，完成此活动需要实际人员的参与。在所有活动类型中，只有INTERACTION活动才需要与实际人员交互。
        /// </summary>
        [XmlEnum("1")]
        [Description("常规交互活动: 实际的业务环节，在前台对应实际的应用逻辑，完成此活动需要实际人员的参与。在所有活动类型中，只有INTERACTION活动才需要与实际人员交互。")]
        AtInteraction,
        /// <summary>
        /// 常规自动活动: 同样对应实际的业务环节，但是实际的应用逻辑位于后台，由工作流引擎自动调用完成
        /// </summary>
        [XmlEnum("2")]
        [Description("常规自动活动: 同样对应实际的业务环节，但是实际的应用逻辑位于后台，由工作流引擎自动调用完成")]
        AtAutomation,
        /// <summary>
        ///  与分支活动: 不针对具体业务环节，此活动将同时派生出若干后继活动。AUTO_EXECUTIVE指明相应应用逻辑的执行体
        /// </summary>
        [XmlEnum("3")]
        [Description("与分支活动: 不针对具体业务环节，此活动将同时派生出若干后继活动。AUTO_EXECUTIVE指明相应应用逻辑的执行体")]
        AtAndBranch,
        /// <summary>
        ///  与汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行与汇聚同步。此活动将进行活动的前依赖规则检查，只有所有的前依赖规则均被满足，才可流向后继活动
        /// </summary>
        [XmlEnum("4")]
        [Description("与汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行与汇聚同步。此活动将进行活动的前依赖规则检查，只有所有的前依赖规则均被满足，才可流向后继活动")]
        AtAndMerge,
        /// <summary>
        /// 或分支活动: 此活动将根据判断选择一个后继活动
        /// </summary>
        [XmlEnum("5")]
        [Description("或分支活动: 此活动将根据判断选择一个后继活动")]
        AtOrBranch,
        /// <summary>
        /// 或汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行或汇聚同步。它同样将进行活动的前依赖规则检查，但是在前依赖规则只要存在一条满足指定条件的，就可以流向后继活动
        /// </summary>
        [XmlEnum("6")]
        [Description("或汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行或汇聚同步。它同样将进行活动的前依赖规则检查，但是在前依赖规则只要存在一条满足指定条件的，就可以流向后继活动")]
        AtOrMeger,
        /// <summary>
        /// 投票汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行或汇聚同步。它同样将进行活动的前依赖规则检查，但是在前依赖规则只要存在一条满足指定条件的，就可以流向后继活动。OR_MERGE_FLAG用于指定或汇聚条件。
        /// </summary>
        [XmlEnum("7")]
        [Description("投票汇聚活动: 是一同步活动，不针对具体业务环节，流经此处的任务将进行或汇聚同步。它同样将进行活动的前依赖规则检查，但是在前依赖规则只要存在一条满足指定条件的，就可以流向后继活动。OR_MERGE_FLAG用于指定或汇聚条件。")]
        AtVoteMerger,
        /// <summary>
        /// 哑活动: 不针对具体业务环节，它可以作为某些活动的虚拟后继活动，还可以使用它来构造更为复杂的业务规则。若哑活动有后继活动，则可以立即流向后继活动
        /// </summary>
        [XmlEnum("8")]
        [Description("哑活动: 不针对具体业务环节，它可以作为某些活动的虚拟后继活动，还可以使用它来构造更为复杂的业务规则。若哑活动有后继活动，则可以立即流向后继活动")]
        AtDummy,
        /// <summary>
        /// 终结活动: 表明相应业务过程的终结，不针对具体业务环节
        /// </summary>
        [XmlEnum("9")]
        [Description("终结活动: 表明相应业务过程的终结，不针对具体业务环节")]
        AtCompletion,
        /// <summary>
        /// 用户自定义活动
        /// </summary>
        [XmlEnum("10")]
        [Description("用户自定义活动")]
        AtUser
    }
}
