/*
 * Builds whole review flows from ActivityHelp's step presets and checks what FlowHelp makes of
 * them: numbering, hierarchical codes, links between steps, lookups by name and by subject,
 * renaming and subject counting. Steps that follow a header step form its group. Codes, lookups
 * and the review code written into extended texts all follow that grouping.
 */
using System.Collections.Generic;
using System.Linq;
using SolraTra.FlowXml;
using Xunit;

namespace Tests.SolraTra
{
    public class FlowTests
    {
        /// <summary>
        /// Wraps the given steps between a start and an init step and a final end step, then
        /// numbers, codes and links them in that order. The links name steps by ActivityId, so ids
        /// are generated before the links.
        /// </summary>
        private static ProcessActivitys Flow(IEnumerable<Activity> steps)
        {
            var pa = new ProcessActivitys();
            pa.Activitys.Add(ActivityHelp.GenStartActivity());
            pa.Activitys.Add(ActivityHelp.GenStartInitActivity());
            pa.Activitys.AddRange(steps);
            pa.Activitys.Add(ActivityHelp.GenEndActivity());
            FlowHelp.GenActivityId(pa);
            FlowHelp.GenActivityCode(pa);
            FlowHelp.GenActivityAssociate(pa);
            return pa;
        }

        [Fact]
        public void Custom_review_flow_is_numbered_coded_linked_and_renamed()
        {
            var pa = Flow(ActivityHelp.GenCustomActivitys("商务评审", "Bus"));

            // GenCustomActivitys gives a header followed by four steps, and the header and the
            // manual review step share the group name.
            Assert.Equal(new[] { "开始", "初始化流程", "商务评审", "商务评审 - 清标", "商务评审", "商务评审 - 表决", "商务评审 - 汇总", "结束" },
                pa.Activitys.Select(a => a.ActivityName));
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8" }, pa.Activitys.Select(a => a.ActivityId));
            // A top-level step gets a two-digit code (01, 02, 03), and each step after it adds two
            // digits to that code. So init under start becomes 0101, and the four steps after the
            // custom header become 0201 to 0204.
            Assert.Equal(new[] { "01", "0101", "02", "0201", "0202", "0203", "0204", "03" }, pa.Activitys.Select(a => a.ActivityCode));
            // The group's steps carry the group's review code; the init step's empty text stays empty.
            Assert.Equal("0202,,Factor,mtd_sel_pass,Execute,0,0,31", pa.Activitys[4].ActivityExtended.Text);
            Assert.Equal("", pa.Activitys[1].ActivityExtended.Text);
            Assert.Equal(new[] { "fill" }, pa.Activitys[3].ActivityTasks.Select(t => t.TaskToken));
            // Eight steps give links 1→2 ... 6→7; the last two steps get none.
            Assert.Equal(6, pa.Associates.Count);
            Assert.Equal("6", pa.Associates[5].SourceActivityId);
            Assert.Equal("7", pa.Associates[5].TargetActivityId);

            // Searching by the group name returns all five steps of the group, not only the two
            // whose names match exactly.
            Assert.Equal(5, FlowHelp.GetActivitiesByActivityName(pa, "商务评审").Count);
            Assert.Empty(FlowHelp.GetActivitiesByActivityName(pa, "技术评审"));
            // The dummy header and the manual review share one name.
            Assert.Equal("商务评审", FlowHelp.CheckSubjectIsDuplicate(pa));

            var group = pa.Activitys.Skip(2).Take(5).ToList();
            FlowHelp.SetStepName(group, "技术评审");
            // The header's subject stays empty while the four steps after it take Tec, and
            // renaming keeps each step's suffix.
            FlowHelp.SetStepSubject(group, "Tec");
            Assert.Equal(new[] { "技术评审", "技术评审 - 清标", "技术评审", "技术评审 - 表决", "技术评审 - 汇总" }, group.Select(a => a.ActivityName));
            Assert.Equal(new[] { "", "Tec", "Tec", "Tec", "Tec" }, group.Select(a => a.ActivitySubject));
            // A null step list is accepted without an exception.
            FlowHelp.SetStepName(null, "x");
        }

        [Fact]
        public void TJ_flow_is_found_by_subject()
        {
            // Five TJ steps and four TJPS steps make nine steps between init and end.
            var pa = Flow(ActivityHelp.GenTjActivitys().Concat(ActivityHelp.GenTjPsActivitys()));

            // The TJPS steps follow without a header of their own, so they join the TJ group "02".
            var tj = FlowHelp.GetActivitiesBySubject(pa, ActivityHelp.ActivitySubject_TJ);
            Assert.Equal(9, tj.Count);
            Assert.Equal(new[] { "推荐中标候选人", "推荐中标候选人 - 清标", "推荐中标候选人", "推荐中标候选人 - 表决", "推荐中标候选人 - 汇总" },
                tj.Take(5).Select(a => a.ActivityName));
            Assert.Equal("推荐中标候选人确定 - 汇总", tj[8].ActivityName);
            Assert.Equal(new[] { "fill", "TJ", "repsjump" }, tj[1].ActivityTasks.Select(t => t.TaskToken));
            // The TJPS steps at indexes 7 to 10 continue the group's codes after 0204.
            Assert.Equal(new[] { "0205", "0206", "0207", "0208" }, pa.Activitys.Skip(7).Take(4).Select(a => a.ActivityCode));
            Assert.Equal(new[] { "stat", "tjps" }, pa.Activitys[10].ActivityTasks.Select(t => t.TaskToken));
            Assert.Equal("0206,,Content,mtd_sel_ranking,Default,1,0,31", pa.Activitys[10].ActivityExtended.Text);
            Assert.Empty(FlowHelp.GetActivitiesBySubject(pa, "BJBG"));
        }

        [Fact]
        public void Report_flow_has_edit_sign_and_end_stages()
        {
            var steps = ActivityHelp.GenPbbgActivitys();

            // A header is followed by four steps for each of the subjects BJBG, BGQZ and PBJS,
            // giving 1 + 3 × 4 = 13 steps.
            Assert.Equal(13, steps.Count);
            Assert.Equal("评标报告", steps[0].ActivityName);
            Assert.Equal(new[] { "", "BJBG", "BJBG", "BJBG", "BJBG", "BGQZ", "BGQZ", "BGQZ", "BGQZ", "PBJS", "PBJS", "PBJS", "PBJS" },
                steps.Select(a => a.ActivitySubject));
            Assert.Equal(new[] { "fill", "pbbgword", "repsjump" }, steps[1].ActivityTasks.Select(t => t.TaskToken));
            Assert.Equal(new[] { "pbbgpdf", "repsjump" }, steps[5].ActivityTasks.Select(t => t.TaskToken));
            Assert.Equal(new[] { "pbbgmerge" }, steps[8].ActivityTasks.Select(t => t.TaskToken));
            // The last four steps, the PBJS stage, are all assigned the Zbdl role.
            Assert.All(steps.Skip(9), a => Assert.Equal(ActivityHelp.ActivityRole_Zbdl, a.ActivityAssignmentRule));
            Assert.Equal("10", steps[3].ActivityType);
            Assert.Equal(",,Content,,None,1,1,0", steps[9].ActivityExtended.Text);
        }

        [Fact]
        public void Task_tokens_round_trip_and_unknown_ones_give_null()
        {
            foreach (var token in new[] { "ProcessInit", "sys_checkhardware", "fill", "stat", "reject", "TJ", "repsjump", "filltj", "tjps", "pbbgword", "pbbgpdf", "pbbgps", "pbbgmerge" })
            {
                // Each listed token makes a task that carries the same token back.
                Assert.Equal(token, ActivityTaskHelp.GenTaskByTaskToken(token).TaskToken);
            }
            // Token matching is case-sensitive, so "Fill" matches nothing and gives null.
            Assert.Null(ActivityTaskHelp.GenTaskByTaskToken("Fill"));
        }

        [Fact]
        public void Subject_count_by_prefix_takes_the_highest_separated_number_plus_one()
        {
            var acs = new List<Activity>
            {
                ActivityHelp.GenCustomPsActivity("a", "评审员"),
                ActivityHelp.GenCustomPsActivity("b", "评审员_2"),
                ActivityHelp.GenCustomPsActivity("c", "评审员_3"),
            };
            // The prefix matches 评审员, 评审员_2 and 评审员_3, and the highest number after the separator
            // is 3, so the count is 4. No match gives 0, and the bare prefix alone gives 1.
            Assert.Equal(4, FlowHelp.GetSubjectCountByPrex(acs, "评审员"));
            Assert.Equal(0, FlowHelp.GetSubjectCountByPrex(acs, "专家"));
            Assert.Equal(1, FlowHelp.GetSubjectCountByPrex(acs.Take(1).ToList(), "评审员"));
        }
    }
}
