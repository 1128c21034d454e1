/*
 * Exercises ActivityStepMgr, which loads a serialized Activitys step list together with a review,
 * lets steps be added and removed, and saves them back; also checks ActivityViewModel's change
 * notices. SaveToFile takes no path and writes to the file that was last loaded, as the second
 * load shows.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;
using SolraTra.FlowXml;
using SolraTra.ViewModel;
using Xunit;

namespace Tests.SolraTra
{
    public class ActivityStepMgrTests
    {
        [Fact]
        public void Saves_and_loads_a_step_list_with_its_review()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("Activity_TJ.xml");
                var acts = new Activitys();
                acts.ActivityList.AddRange(ActivityHelp.GenTjActivitys());
                XmlSerializerHelper.XmlSerializeToFile(acts, file, Encoding.UTF8);
                var review = new ZbReview { Token = "推荐中标候选人", Subjectref = "TJ" };
                review.ReviewContents.RcList.Add(new ZbReviewContent { Tokenref = "Tec", Text = "技术标" });
                // The manager is never given this file, yet the review it loads below is this one,
                // taken from Review.xml beside the step file.
                XmlSerializerHelper.XmlSerializeToFile(review, dir.File("Review.xml"), Encoding.UTF8);

                var mgr = new ActivityStepMgr();
                mgr.LoadFromFile(file);
                Assert.Equal(5, mgr.GetActivities().Count);
                Assert.Equal("TJ", mgr.GetReview().Subjectref);
                Assert.Equal("技术标", mgr.GetReview().ReviewContents.RcList[0].Text);

                // The list starts with five steps, loses the first, is unchanged by deleting a
                // step that is not in it, then gains an end step: 5 - 1 + 1 = 5.
                mgr.DelActivity(mgr.GetActivities()[0]);
                mgr.DelActivity(new Activity());
                mgr.AddActivity(ActivityHelp.GenEndActivity());
                mgr.SaveToFile();

                var again = new ActivityStepMgr();
                again.LoadFromFile(file);
                var steps = again.GetActivities();
                Assert.Equal(5, steps.Count);
                // With the header gone, the former second step now comes first.
                Assert.Equal("推荐中标候选人 - 清标", steps[0].ActivityName);
                Assert.Equal(new[] { "fill", "TJ", "repsjump" }, steps[0].ActivityTasks.ConvertAll(t => t.TaskToken));
                Assert.Equal("结束", steps[4].ActivityName);
                Assert.Equal(",,Content,mtd_sel_ranking,Default,1,0,31", steps[1].ActivityExtended.Text);
            }
        }

        [Fact]
        public void Save_never_creates_a_missing_file_and_a_missing_review_keeps_an_empty_one()
        {
            using (var dir = new TempDir())
            {
                var file = dir.File("Activity.xml");
                XmlSerializerHelper.XmlSerializeToFile(new Activitys(), file, Encoding.UTF8);
                var mgr = new ActivityStepMgr();
                mgr.LoadFromFile(file);
                Assert.Empty(mgr.GetActivities());
                // No Review.xml exists in this folder, so GetReview gives an empty review rather
                // than null.
                Assert.Null(mgr.GetReview().Subjectref);

                // Once the file is deleted, SaveToFile writes nothing, so the file stays absent.
                File.Delete(file);
                mgr.AddActivity(ActivityHelp.GenStartActivity());
                mgr.SaveToFile();
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void Showing_a_step_tells_every_selection_box_of_its_values()
        {
            var vm = new ActivityViewModel();
            var told = new List<string>();
            vm.PropertyChanged += (s, e) => told.Add(e.PropertyName);
            vm.Activity = ActivityHelp.GenTjActivitys()[2];
            // Except keeps a name only if it was never raised, so each of the seven selection
            // properties was notified at least once; other notices may come as well.
            Assert.Empty(new[] { "SelectActivityType", "SelectActivityExtendType", "SelectSubject", "SelectStatDesc",
                "SelectPsType", "SelectVoteFrom", "SelectVoteType" }.Except(told));
        }
    }
}
