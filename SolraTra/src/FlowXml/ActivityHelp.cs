/*
 * Builds the workflow Activity objects, and the tasks placed inside them, that make up the stages
 * of a bid-evaluation flow. ActivityHelp turns shared name, description, subject and role strings
 * into Activity instances through GenActivity and GenActivitySubject. It then adds tasks from
 * ActivityTaskHelp and applies ActivityExtendedHelp wrappers to each activity's ActivityExtended.
 * The list builders at the end assemble a fixed sequence per stage: an optional dummy activity,
 * then Qb, Ps, Vote and Sum activities. ActivityTaskHelp creates every task through
 * GetActivityTask from a token and a label, and GenTaskByTaskToken maps a stored token string back
 * to its factory. No state is kept between calls; each factory builds new objects from the
 * readonly strings.
 */
using ServiceContract.drarolia.Public;
using System;
using System.Collections.Generic;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// Static factory for Activity objects and their stage lists. Every Gen method starts from
    /// GenActivity or GenActivitySubject and then adjusts the result, so a change to those two
    /// reaches every activity built here.
    /// </summary>
    public static class ActivityHelp
    {
        /// <summary>
        /// Suffix appended to a stage's base name to name its Qb activity. For example,
        /// ActivityName_TJ plus this gives "推荐中标候选人 - 清标", the name GenTjActivitys passes to
        /// GenCommonTjQbActivity.
        /// </summary>
        public static readonly string ActivityNamePrex_Qb = " - 清标";

        /// <summary>
        /// The list builders give the Ps activity the bare base name without this suffix, so the Ps
        /// activity and a dummy built from the same base share one ActivityName.
        /// </summary>
        public static readonly string ActivityNamePrex_Ps = " - 评审";

        /// <summary>
        /// Suffix for the Vote activity name in each stage list, appended the same way as
        /// ActivityNamePrex_Qb.
        /// </summary>
        public static readonly string ActivityNamePrex_Vote = " - 表决";

        /// <summary>
        /// Suffix for the Sum activity name in each stage list. GenCustomActivitys uses it for the
        /// activity built by GenCustomStatActivity.
        /// </summary>
        public static readonly string ActivityNamePrex_Sum = " - 汇总";

        /// <summary>
        /// 推标，G环节
        /// </summary>
        public static readonly string ActivitySubject_TJ = "TJ";
        /// <summary>
        /// 推标评审，G1环节
        /// </summary>
        public static readonly string ActivitySubject_TJPS = "TJPS";
        /// <summary>
        /// 评标报告，I环节
        /// </summary>
        public static readonly string ActivitySubject_BJBG = "BJBG";
        /// <summary>
        /// 报告签章，I1环节
        /// </summary>
        public static readonly string ActivitySubject_BGQZ = "BGQZ";
        /// <summary>
        /// 评标结束，E环节
        /// </summary>
        public static readonly string ActivitySubject_PBJS = "PBJS";

        /// <summary>
        /// 活动节点名称
        /// </summary>
        public static readonly string ActivityName_TJ = "推荐中标候选人";

        /// <summary>
        /// Base name for the four TJPS activities built by GenTjPsActivitys. That list has no
        /// dummy, so no activity carries this name unsuffixed except the Ps one.
        /// </summary>
        public static readonly string ActivityName_TJPS = "推荐中标候选人确定";

        /// <summary>
        /// Name of the dummy that opens GenPbbgActivitys. It differs from ActivityName_Pbbg, which
        /// is the base for the Qb, Ps, Vote and Sum activities that follow.
        /// </summary>
        public static readonly string ActivityName_BGPS = "评标报告";
        /// <summary>
        /// Base name for the first group of four in GenPbbgActivitys, whose activities carry
        /// subject BJBG.
        /// </summary>
        public static readonly string ActivityName_Pbbg = "评标报告编辑";
        /// <summary>
        /// Base name for the second group of four in GenPbbgActivitys, whose activities carry
        /// subject BGQZ.
        /// </summary>
        public static readonly string ActivityName_Bgqz = "评标报告签章";

        /// <summary>
        /// Base name for the third group of four in GenPbbgActivitys, whose activities carry
        /// subject PBJS.
        /// </summary>
        public static readonly string ActivityName_Pbjs = "评标结束";

        /// <summary>
        /// Fixed names for the start, initialisation and end activities. Each is given to exactly
        /// one factory below.
        /// </summary>
        public static readonly string ActivityName_Start = "开始";
        /// <summary>
        /// Used only by GenStartInitActivity.
        /// </summary>
        public static readonly string ActivityName_Init = "初始化流程";
        /// <summary>
        /// Used only by GenEndActivity.
        /// </summary>
        public static readonly string ActivityName_End = "结束";

        /// <summary>
        /// 活动节点描述
        /// </summary>
        public static readonly string ActivityDescption_Start = "TEasyWorkFlowActivityStart";
        /// <summary>
        /// Each description string becomes an activity's DisplayName through GenActivity. Automated
        /// Qb and Sum activities get this one, while vote activities get ActivityDescption_Vote
        /// even where their type is AtAutomation.
        /// </summary>
        public static readonly string ActivityDescption_Auto = "TEasyWorkFlowActivityAutomation";
        /// <summary>
        /// DisplayName of every dummy activity, including the common and custom ones.
        /// </summary>
        public static readonly string ActivityDescption_Dummy = "TEasyWorkFlowActivityDummy";
        /// <summary>
        /// DisplayName of every Ps activity, each of which is also typed AtInteraction.
        /// </summary>
        public static readonly string ActivityDescption_Interaction = "TEasyWorkFlowActivityInteraction";
        /// <summary>
        /// DisplayName of every Vote activity, whatever ActivityType it is given.
        /// </summary>
        public static readonly string ActivityDescption_Vote = "TEasyWorkFlowActivityVote";
        /// <summary>
        /// DisplayName of the end activity built by GenEndActivity.
        /// </summary>
        public static readonly string ActivityDescption_End = "TEasyWorkFlowActivityCompletion";

        /// <summary>
        ///活动节点角色任务
        /// </summary>
        public static readonly string ActivityRole_Zjzz = "R=3011";
        /// <summary>
        /// Role string kept alongside the other assignment rules.
        /// </summary>
        public static readonly string ActivityRole_Kby = "R=3001";
        /// <summary>
        /// 招标单位角色Id评标报告签章专用
        /// </summary>
        public static readonly string ActivityRole_Zbdl = "R=3002";
        /// <summary>
        /// Assignment rule given to every TJPS activity. Its value matches the literal that the
        /// BGQZ factories assign, so those two stages carry the same rule string.
        /// </summary>
        public static readonly string ActivityRole_AllZj = "";
        #region 原子方法
        /// <summary>
        /// Sets only the name, type and display name; every other property keeps the value Activity
        /// gives it. Activities built straight from here (start, init, end, dummies) therefore
        /// carry no ActivitySubject.
        /// </summary>
        public static Activity GenActivity(string activityName, string activityType, string displayName)
        {
            return new Activity()
            {
                ActivityName = activityName,
                ActivityType = activityType,
                DisplayName = displayName,
            };
        }
        /// <summary>
        /// Same as GenActivity but also stamps the subject. The subject ties an activity to its
        /// stage (TJ, TJPS, BJBG, BGQZ, PBJS or a caller-supplied one).
        /// </summary>
        public static Activity GenActivitySubject(string activityName, string activityType, string displayName, string subject)
        {
            var activity = ActivityHelp.GenActivity(activityName, activityType, displayName);
            activity.ActivitySubject = subject;
            return activity;
        }
        /// <summary>
        /// 开始活动环节,事件驱动，由业务插入评审专家信息（@before @after）
        /// </summary>
        /// <returns></returns>
        public static Activity GenStartActivity()
        {
            // Typed AtInitial, with the manual-type wrapper rather than the system one used by
            // automated activities.
            var activity = ActivityHelp.GenActivity(ActivityName_Start, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInitial), ActivityDescption_Start);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);
            return activity;
        }

        /// <summary>
        /// 初始化流程，自动任务，系统驱动，检查硬件任务 完成
        /// </summary>
        /// <returns></returns>
        public static Activity GenStartInitActivity()
        {
            // Typed AtAutomation but, unlike the other automated activities, it gets no subject,
            // no role and no tasks.
            var activity = ActivityHelp.GenActivity(ActivityName_Init, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto);
            //后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);
            // The empty extended text is applied after the system-type wrapper, the same order the
            // other automated activities use with their own text wrappers.
            ActivityExtendedHelp.WrapEmptyExtendText(activity.ActivityExtended);
            return activity;
        }
        public static Activity GenEndActivity()
        {
            // Typed AtCompletion, with the manual-type wrapper like the start activity.
            var activity = ActivityHelp.GenActivity(ActivityName_End, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtCompletion), ActivityDescption_End);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);
            return activity;
        }


        /// <summary>
        /// 评标活动环节，空的活动环节
        /// </summary>
        /// <returns></returns>
        public static Activity GenCommonPbbgDummyActivity()
        {
            // Typed AtDummy with the manual-type wrapper. It gets no subject, role or tasks, and
            // opens GenPbbgActivitys under ActivityName_BGPS.
            var activity = ActivityHelp.GenActivity(ActivityName_BGPS, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtDummy), ActivityDescption_Dummy);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);
            return activity;
        }
        /// <summary>
        /// 评标清标活动环节，需要由模块任务完成
        /// </summary>
        /// <param name="qbName"></param>
        /// <returns></returns>
        public static Activity GenCommonPbbgQbActivity(string qbName)//BJBG
        {
            // Tasks are added in this order: fill, pbbgword, then repsjump. The list order is what
            // consumers of ActivityTasks see.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_BJBG);
            // BJBG activities take ActivityRole_Zjzz as their assignment rule, as do the TJ
            // activities.
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenFillTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenPbbgWordTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenResJumpTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 人工评审活动环节
        /// </summary>
        /// <param name="psName"></param>
        /// <returns></returns>
        public static Activity GenCommonPbbgPsActivity(string psName)//BJBG
        {
            // The only BJBG activity with the manual-type wrapper. It carries no tasks, only type,
            // subject, role and wrappers.
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, ActivitySubject_BJBG);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 独立表决活动环节,可以指定专家编码，用于特定业务
        /// </summary>
        /// <param name="voteName"></param>
        /// <returns></returns>
        public static Activity GenCommonPbbgVoteActivity(string voteName)//BJBG
        {
            // Typed AtUser with the vote description, yet wrapped with the system type like the
            // automated activities.
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtUser), ActivityDescption_Vote, ActivitySubject_BJBG);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        /// <summary>
        /// 评标汇总模块环节,可以产生废标处理，影响后续流程活动
        /// </summary>
        /// <param name="sumName"></param>
        /// <returns></returns>
        public static Activity GenCommonPbbgSumActivity(string sumName)//BJBG
        {
            // Adds stat then reject, the same pair and order as GenCommonTjSumActivity and
            // GenCustomStatActivity.
            var activity = ActivityHelp.GenActivitySubject(sumName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_BJBG);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenStatTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenRejectTask());

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }


        /// <summary>
        /// 评标签章清标活动环节，需要由模块任务完成
        /// </summary>
        /// <param name="qbName"></param>
        /// <returns></returns>
        public static Activity GenCommonBgqzQbActivity(string qbName)//BGQZ
        {
            // BGQZ Qb activity: typed AtAutomation, with pbbgpdf in place of the fill and pbbgword
            // pair used by the BJBG Qb.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_BGQZ);
            // BGQZ activities assign an empty literal rather than one of the role constants. This
            // is the same string as ActivityRole_AllZj.
            activity.ActivityAssignmentRule ="";
            // pbbgpdf is added before repsjump, and both are rebuilt by GenTaskByTaskToken from
            // their tokens.
            activity.ActivityTasks.Add(ActivityTaskHelp.GenPbbgpdfTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenResJumpTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 评标签章人工评审活动环节
        /// </summary>
        /// <param name="psName"></param>
        /// <returns></returns>
        public static Activity GenCommonBgqzPsActivity(string psName)//BGQZ
        {
            // Manual-type wrapper with the Pbbg text wrapper, matching GenCommonPbbgPsActivity
            // except for subject and role.
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, ActivitySubject_BGQZ);
            activity.ActivityAssignmentRule ="";
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 评标签章独立表决活动环节,可以指定专家编码，用于特定业务
        /// </summary>
        /// <param name="voteName"></param>
        /// <returns></returns>
        public static Activity GenCommonBgqzVoteActivity(string voteName)//BGQZ
        {
            // Typed AtUser with the system-type wrapper, mirroring GenCommonPbbgVoteActivity under
            // subject BGQZ.
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtUser), ActivityDescption_Vote, ActivitySubject_BGQZ);
            activity.ActivityAssignmentRule ="";

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        /// <summary>
        /// 评标签章汇总模块环节,可以产生废标处理，影响后续流程活动
        /// </summary>
        /// <param name="sumName"></param>
        /// <returns></returns>
        public static Activity GenCommonBgqzSumActivity(string sumName)//BGQZ
        {
            // Unlike the BJBG and TJ Sum activities, this one adds no stat or reject task.
            var activity = ActivityHelp.GenActivitySubject(sumName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_BGQZ);
            activity.ActivityAssignmentRule ="";
            // The single task here is pbbgmerge, made by GenPbbgmergeTask.
            activity.ActivityTasks.Add(ActivityTaskHelp.GenPbbgmergeTask());

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbbgExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }


        /// <summary>
        /// 评标结束模块环节
        /// </summary>
        /// <param name="qbName"></param>
        /// <returns></returns>
        public static Activity GenCommonPbjsQbActivity(string qbName)
        {
            // None of the four PBJS activities adds a task. Each is defined only by its type,
            // subject, role and the Pbjs text wrapper.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_PBJS);
            // All PBJS activities take ActivityRole_Zbdl.
            activity.ActivityAssignmentRule = ActivityRole_Zbdl;
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbjsExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// PBJS Ps activity: AtInteraction with the manual-type wrapper, like the other Ps
        /// factories.
        /// </summary>
        public static Activity GenCommonPbjsPsActivity(string psName)
        {
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, ActivitySubject_PBJS);
            activity.ActivityAssignmentRule = ActivityRole_Zbdl;
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomPbjsExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// PBJS Vote activity: AtUser with the system-type wrapper, like the BJBG and BGQZ votes.
        /// </summary>
        public static Activity GenCommonPbjsVoteActivity(string voteName)
        {
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtUser), ActivityDescption_Vote, ActivitySubject_PBJS);
            activity.ActivityAssignmentRule = ActivityRole_Zbdl;
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbjsExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        /// <summary>
        /// PBJS Sum activity: AtAutomation with no tasks, unlike the BJBG Sum that adds stat and
        /// reject.
        /// </summary>
        public static Activity GenCommonPbjsSumActivity(string sumName)
        {
            var activity = ActivityHelp.GenActivitySubject(sumName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_PBJS);
            activity.ActivityAssignmentRule = ActivityRole_Zbdl;
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPbjsExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人环节
        /// </summary>
        /// <returns></returns>
        public static Activity GenCommonTjDummyActivity()//TJ
        {
            // Opens GenTjActivitys. Its name is ActivityName_TJ, the same bare name GenTjActivitys
            // gives the TJ Ps activity.
            var activity = ActivityHelp.GenActivity(ActivityName_TJ, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtDummy), ActivityDescption_Dummy);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人清标活动环节，需要由模块任务完成
        /// </summary>
        /// <param name="qbName"></param>
        /// <returns></returns>
        public static Activity GenCommonTjQbActivity(string qbName)//TJ
        {
            // Tasks in order: fill, TJ, repsjump. This matches the BJBG Qb except that the TJ task
            // takes the place of pbbgword.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_TJ);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenFillTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenTjTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenResJumpTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人人工评审活动环节
        /// </summary>
        /// <param name="psName"></param>
        /// <returns></returns>
        public static Activity GenCommonTjPsActivity(string psName)//TJ
        {
            // Manual-type wrapper with the Tj text wrapper and role ActivityRole_Zjzz.
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, ActivitySubject_TJ);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人独立表决活动环节
        /// </summary>
        /// <param name="voteName"></param>
        /// <returns></returns>
        public static Activity GenCommonTjVoteActivity(string voteName)//TJ
        {
            // Typed AtAutomation, while the BJBG, BGQZ, PBJS and custom vote factories use AtUser.
            // The DisplayName is still the vote description.
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Vote, ActivitySubject_TJ);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人汇总模块环节
        /// TJ
        /// </summary>
        /// <param name="sumName"></param>
        /// <returns></returns>
        public static Activity GenCommonTjSumActivity(string sumName)//TJ
        {
            // Same task pair as the BJBG Sum (stat then reject), under subject TJ.
            var activity = ActivityHelp.GenActivitySubject(sumName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_TJ);
            activity.ActivityAssignmentRule = ActivityRole_Zjzz;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenStatTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenRejectTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        /// <summary>
        /// 推荐中标候选人确认环节TJPS
        /// </summary>
        /// <param name="qbName"></param>
        /// <returns></returns>
        public static Activity GenCommonTjPsQbActivity(string qbName)//TJPS
        {
            // TJPS activities use the Tj text wrapper as well, so they differ from TJ ones mainly
            // by subject, role and tasks.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_TJPS);
            activity.ActivityAssignmentRule = ActivityRole_AllZj;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenFillTask());
            // filltj follows fill. Unlike the TJ Qb, no repsjump task is added.
            activity.ActivityTasks.Add(ActivityTaskHelp.GenFillTjTask());

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        public static Activity GenCommonTjPsPsActivity(string psName)//TJPS
        {
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, ActivitySubject_TJPS);
            activity.ActivityAssignmentRule = ActivityRole_AllZj;
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        /// <summary>
        /// Like GenCommonTjVoteActivity, typed AtAutomation with the vote description.
        /// </summary>
        public static Activity GenCommonTjPsVoteActivity(string voteName)
        {
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Vote, ActivitySubject_TJPS);
            activity.ActivityAssignmentRule = ActivityRole_AllZj;
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        public static Activity GenCommonTjPsSumActivity(string sumName)
        {
            // stat is followed by tjps instead of reject.
            var activity = ActivityHelp.GenActivitySubject(sumName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, ActivitySubject_TJPS);
            activity.ActivityAssignmentRule = ActivityRole_AllZj;
            activity.ActivityTasks.Add(ActivityTaskHelp.GenStatTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenTjpsTask());//重选环节更新已评审
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomTjExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Unlike the common dummies, this also applies WrapCustomDummyExtendedText after the
        /// manual-type wrapper.
        /// </summary>
        public static Activity GenCustomDummyActivity(string dummyName)
        {
            var activity = ActivityHelp.GenActivity(dummyName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtDummy), ActivityDescption_Dummy);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);
            ActivityExtendedHelp.WrapCustomDummyExtendedText(activity.ActivityExtended);
            return activity;
        }
        /// <summary>
        /// Custom Qb activity: the caller supplies the subject, and no assignment rule is set, so
        /// it keeps Activity's own value.
        /// </summary>
        public static Activity GenCustomQbActivity(string qbName, string subject)//
        {
            // Only the fill task is added, and text comes from the Ps text wrapper instead of a
            // stage-specific one.
            var activity = ActivityHelp.GenActivitySubject(qbName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, subject);
            activity.ActivityTasks.Add(ActivityTaskHelp.GenFillTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPsExtendedText(activity.ActivityExtended);
            return activity;
        }
        /// <summary>
        /// Custom Ps activity: AtInteraction with the manual-type wrapper, and no assignment rule
        /// set.
        /// </summary>
        public static Activity GenCustomPsActivity(string psName, string subject)//
        {
            var activity = ActivityHelp.GenActivitySubject(psName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtInteraction), ActivityDescption_Interaction, subject);
            ActivityExtendedHelp.WrapCustomExtendManualType(activity.ActivityExtended);//有界面
            ActivityExtendedHelp.WrapCustomPsExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        public static Activity GenCustomVoteActivity(string voteName, string subject)//
        {
            // Custom Vote activity: AtUser with the system-type wrapper. Like the other custom
            // factories, it sets no assignment rule.
            var activity = ActivityHelp.GenActivitySubject(voteName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtUser), ActivityDescption_Vote, subject);

            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPsExtendedText(activity.ActivityExtended);//模块界面

            return activity;
        }
        public static Activity GenCustomStatActivity(string statName, string subject)//
        {
            // Builds the Sum-position activity of GenCustomActivitys with the stat and reject
            // tasks, in that order.
            var activity = ActivityHelp.GenActivitySubject(statName, PubFunction.EnumToIntStr(EasyWorkFlowActivityType.AtAutomation), ActivityDescption_Auto, subject);
            activity.ActivityTasks.Add(ActivityTaskHelp.GenStatTask());
            activity.ActivityTasks.Add(ActivityTaskHelp.GenRejectTask());
            ActivityExtendedHelp.WrapCustomExtendSystemType(activity.ActivityExtended);//后台直接执行，特殊扩展(view为空)
            ActivityExtendedHelp.WrapCustomPsExtendedText(activity.ActivityExtended);//模块界面
            return activity;
        }
        #endregion
        #region 评审模块构造方法
        /// <summary>
        /// For name "X" this returns five activities named "X" (dummy), "X - 清标", "X" (Ps), "X -
        /// 表决" and "X - 汇总". All but the dummy carry the given subject.
        /// </summary>
        public static List<Activity> GenCustomActivitys(string name, string subject)
        {
            //采用事件驱动的方式来扩充活动环节，不在创建流程前扩充带来了一定的缺点；
            //用户或许会忽视活动环节之间的关系
            //比如用户在 评标报告 环节之后调用 表决环节，但用户或许会忽视 评标报告 是有特定含义的，这个环节是一个cpp插件
            //会修改评分表等信息，用户如果忽视的话在编辑模块时会失去保存评标报告结果的机会

            //可以考虑在创建流程之前构建评标方法的通用流程，使之扩充之后的活动环节依旧能保持用户的预定逻辑
            //但这样构建还有一个难题，活动环节中的流程状态需要用户指定每个活动环节都关联评标哪个请求，这很重要，也即是说用户完全可以同时操作
            //不同的评标请求，这给构建通用流程带来了挑战

            return new List<Activity>()
            {
                GenCustomDummyActivity(name),
               GenCustomQbActivity(name+ActivityHelp.ActivityNamePrex_Qb,subject),  GenCustomPsActivity(name,subject) ,GenCustomVoteActivity(name+ActivityHelp.ActivityNamePrex_Vote,subject),GenCustomStatActivity(name+ActivityHelp.ActivityNamePrex_Sum,subject)
            };
        }
        /// <summary>
        /// Five activities for stage TJ: dummy, Qb, Ps, Vote, Sum. The dummy and Ps both use
        /// ActivityName_TJ and differ in type and DisplayName.
        /// </summary>
        public static List<Activity> GenTjActivitys()//TJ
        {
            return new List<Activity>()
            {
                GenCommonTjDummyActivity(),
                GenCommonTjQbActivity(ActivityName_TJ+ActivityHelp.ActivityNamePrex_Qb),  GenCommonTjPsActivity(ActivityName_TJ) ,GenCommonTjVoteActivity(ActivityName_TJ+ActivityHelp.ActivityNamePrex_Vote),GenCommonTjSumActivity(ActivityName_TJ+ActivityHelp.ActivityNamePrex_Sum)
            };
        }
        /// <summary>
        /// Four activities for TJPS with no leading dummy. The first entry is the Qb activity named
        /// ActivityName_TJPS plus the Qb suffix.
        /// </summary>
        public static List<Activity> GenTjPsActivitys()        //TJPS
        {
            return new List<Activity>()
            {
               GenCommonTjPsQbActivity(ActivityName_TJPS+ActivityHelp.ActivityNamePrex_Qb),  GenCommonTjPsPsActivity(ActivityName_TJPS) ,
                GenCommonTjPsVoteActivity(ActivityName_TJPS+ActivityHelp.ActivityNamePrex_Vote),GenCommonTjPsSumActivity(ActivityName_TJPS+ActivityHelp.ActivityNamePrex_Sum)
            };
        }

        /// <summary>
        /// Thirteen activities: the BGPS dummy, then Qb, Ps, Vote and Sum for Pbbg (BJBG), Bgqz
        /// (BGQZ) and Pbjs (PBJS), in that order.
        /// </summary>
        public static List<Activity> GenPbbgActivitys()        //BJBG
        {
            return new List<Activity>()
            {
                GenCommonPbbgDummyActivity(),
                GenCommonPbbgQbActivity(ActivityName_Pbbg+ActivityHelp.ActivityNamePrex_Qb),  GenCommonPbbgPsActivity(ActivityName_Pbbg) ,
                GenCommonPbbgVoteActivity(ActivityName_Pbbg+ActivityHelp.ActivityNamePrex_Vote),GenCommonPbbgSumActivity(ActivityName_Pbbg+ActivityHelp.ActivityNamePrex_Sum),

                GenCommonBgqzQbActivity(ActivityName_Bgqz+ActivityHelp.ActivityNamePrex_Qb),  GenCommonBgqzPsActivity(ActivityName_Bgqz) ,
                GenCommonBgqzVoteActivity(ActivityName_Bgqz+ActivityHelp.ActivityNamePrex_Vote),GenCommonBgqzSumActivity(ActivityName_Bgqz+ActivityHelp.ActivityNamePrex_Sum),

                GenCommonPbjsQbActivity(ActivityName_Pbjs+ActivityHelp.ActivityNamePrex_Qb),  GenCommonPbjsPsActivity(ActivityName_Pbjs) ,
                GenCommonPbjsVoteActivity(ActivityName_Pbjs+ActivityHelp.ActivityNamePrex_Vote),GenCommonPbjsSumActivity(ActivityName_Pbjs+ActivityHelp.ActivityNamePrex_Sum)
            };
        }

        #endregion 
    }



    /// <summary>
    /// Static factory for ActivityTask, ActivityExtended and ActivityExternal objects. Every task
    /// factory here routes through GetActivityTask with level "1".
    /// </summary>
    public static class ActivityTaskHelp
    {
        /// <param name="token"></param>
        /// token,来自模块配置文件
        /// <param name="label"></param>
        /// lable，模块配置文件的Name属性
        /// <param name="level"></param>
        /// level,1正常任务，2普通错误任务，3致命错误任务
        /// taskextend
        /// <returns></returns>
        public static ActivityTask GetActivityTask(string token, string label, string level = "1")
        {
            // DisplayName is the same constant for every task, so tasks are told apart only by
            // token, label and level.
            return new ActivityTask()
            {
                TaskToken = token,
                TaskLabel = label,
                TaskLevel = level,
                DisplayName = "TEasyWorkFlowActivityTask"
            };
        }
        /// <summary>
        /// 活动环节扩展
        /// </summary>
        /// <param name="type"></param>
        /// type=1,系统;type=2,url;type=3,提交表单activityaccess
        /// <param name="uri"></param>
        /// uri为指定路径,url,不再传模块路径，
        /// 只有系统模式才调用模块的逻辑方法，
        /// <param name="votenmb"></param>
        /// votenmb=5:votenumber为议题编号
        /// votenmb>0:为票数
        /// votenmb=0:为空，不需要表决
        /// <param name="mid"></param>
        /// submodelid为子模块标识
        /// prolocale为评审员编码列表,剩下是系统扩展属性
        /// <param name="rule"></param>
        /// 角色
        /// <param name="text"></param>
        /// 报表路径，多个分号间隔
        /// <returns></returns>
        public static ActivityExtended GetActivityExtended(string type = "1", string uri = "", string votenmb = "0", string mid = "", string rule = "", string text = ",,,,")
        {
            // With all defaults this yields type "1", empty uri, vote number "0", empty sub-model
            // id and rule, and text ",,,,".
            return new ActivityExtended()
            {
                ExtendedType = type,
                Uri = uri,
                VoteNumber = votenmb,
                SubModelId = mid,
                AssignmentRule = rule,
                Text = text,
            };
        }

        /// <summary>
        /// All three values are strings; the port defaults to "0" rather than a number.
        /// </summary>
        public static ActivityExternal ActivityExternal(string protocol = "", string uri = "", string port = "0")
        {
            return new ActivityExternal()
            {
                Protocol = protocol,
                Uri = uri,
                Port = port
            };
        }

        /// <summary>
        /// Rebuilds a task from its stored token. tasktoken must not be null, because Equals is
        /// called on it.
        /// </summary>
        public static ActivityTask GenTaskByTaskToken(string tasktoken)
        {
            // string.Equals(string) is ordinal and case-sensitive, so each check needs the exact
            // spelling the matching factory writes.
            if (tasktoken.Equals("ProcessInit"))
            {
                return ActivityTaskHelp.GenInitTask();
            }

            if (tasktoken.Equals("sys_checkhardware"))
            {
                return ActivityTaskHelp.GenCheckHardWareTask();
            }

            if (tasktoken.Equals("fill"))
            {
                return ActivityTaskHelp.GenFillTask();
            }

            if (tasktoken.Equals("stat"))
            {
                return ActivityTaskHelp.GenStatTask();
            }
            if (tasktoken.Equals("reject"))
            {
                return ActivityTaskHelp.GenRejectTask();
            }

            // This token is upper-case, unlike the others, so "tj" matches nothing and falls
            // through to null.
            if (tasktoken.Equals("TJ"))
            {
                return ActivityTaskHelp.GenTjTask();
            }

            if (tasktoken.Equals("repsjump"))
            {
                return ActivityTaskHelp.GenResJumpTask();
            }

            if (tasktoken.Equals("filltj"))
            {
                return ActivityTaskHelp.GenFillTjTask();
            }

            if (tasktoken.Equals("tjps"))
            {
                return ActivityTaskHelp.GenTjpsTask();
            }
            if (tasktoken.Equals("pbbgword"))
            {
                return ActivityTaskHelp.GenPbbgWordTask();
            }
            if (tasktoken.Equals("pbbgpdf"))
            {
                return ActivityTaskHelp.GenPbbgpdfTask();
            }

            if (tasktoken.Equals("pbbgps"))
            {
                return ActivityTaskHelp.GenPbbgpsTask();
            }
            if (tasktoken.Equals("pbbgmerge"))
            {
                return ActivityTaskHelp.GenPbbgmergeTask();
            }
            // Any token not listed above, including an empty one, yields null, so callers must
            // check the result.
            return null;
        }

        /// <summary>
        /// Each factory's token equals the string GenTaskByTaskToken checks for it, so a task's
        /// TaskToken always maps back to the same factory.
        /// </summary>
        public static ActivityTask GenInitTask()
        {
            return ActivityTaskHelp.GetActivityTask("ProcessInit", "流程初始化任务", "1");
        }
        /// <summary>
        /// Token "sys_checkhardware", the same string the sys_checkhardware check above compares
        /// against.
        /// </summary>
        public static ActivityTask GenCheckHardWareTask()
        {
            return ActivityTaskHelp.GetActivityTask("sys_checkhardware", "硬件信息检查", "1");
        }

        /// <summary>
        /// Token "fill" is added to the BJBG, TJ, TJPS and custom Qb activities.
        /// </summary>
        public static ActivityTask GenFillTask()
        {
            return ActivityTaskHelp.GetActivityTask("fill", "有效标选择", "1");
        }

        /// <summary>
        /// Token "stat" is added to the BJBG, TJ, TJPS and custom Sum activities.
        /// </summary>
        public static ActivityTask GenStatTask()
        {
            return ActivityTaskHelp.GetActivityTask("stat", "汇总统计", "1");
        }
        /// <summary>
        /// Token "reject" always follows a stat task where it is added.
        /// </summary>
        public static ActivityTask GenRejectTask()
        {
            return ActivityTaskHelp.GetActivityTask("reject", "废标处理任务", "1");
        }

        public static ActivityTask GenTjTask()
        {
            return ActivityTaskHelp.GetActivityTask("TJ", "推荐中标候选人", "1");
        }

        /// <summary>
        /// Token "repsjump", the same string GenTaskByTaskToken matches for this factory; the
        /// method name spells it differently.
        /// </summary>
        public static ActivityTask GenResJumpTask()
        {
            return ActivityTaskHelp.GetActivityTask("repsjump", "重新评审跳转初始化", "1");
        }
        public static ActivityTask GenFillTjTask()
        {
            return ActivityTaskHelp.GetActivityTask("filltj", "中标候选人清标", "1");
        }
        /// <summary>
        /// Token "tjps" is added only by GenCommonTjPsSumActivity.
        /// </summary>
        public static ActivityTask GenTjpsTask()
        {
            return ActivityTaskHelp.GetActivityTask("tjps", "中标候选人评审", "1");
        }
        public static ActivityTask GenPbbgWordTask()
        {
            return ActivityTaskHelp.GetActivityTask("pbbgword", "解析word模板", "1");
        }
        /// <summary>
        /// Token "pbbgpdf" is added only by GenCommonBgqzQbActivity.
        /// </summary>
        public static ActivityTask GenPbbgpdfTask()
        {
            return ActivityTaskHelp.GetActivityTask("pbbgpdf", "word转pdf", "1");
        }
        public static ActivityTask GenPbbgpsTask()
        {
            return ActivityTaskHelp.GetActivityTask("pbbgps", "评标报告评审", "1");
        }
        /// <summary>
        /// Token "pbbgmerge" is added only by GenCommonBgqzSumActivity.
        /// </summary>
        public static ActivityTask GenPbbgmergeTask()
        {
            return ActivityTaskHelp.GetActivityTask("pbbgmerge", "评标报告合并", "1");
        }
    }
}
