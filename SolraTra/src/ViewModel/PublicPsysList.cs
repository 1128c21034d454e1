/*
 * Static holder for a shared list of review contents.
 */
using System.Collections.Generic;
using ServiceContract.drarolia.zb.Review;

namespace SolraTra.ViewModel
{
    public static class PublicPsysList
    {
        public static List<ZbReviewContent> PsysList { get; set; }
    }
}
