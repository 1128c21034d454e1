/*
 * Contract for flow steps that are set up from a ZbReview and expose a settable Activity list.
 */
using System.Collections.Generic;
using SolraTra.FlowXml;
using ServiceContract.drarolia.zb.Review;
namespace SolraTra.Reviews
{
    public interface IFlowStep
    {
        void Init(ZbReview rw);
        List<Activity> CurActivitys { get; set; }
    }
}
