/*
 * Read-only view over one ZbReviewContent. Each point getter looks up a fixed key in the content's
 * Adds through ZbAddsManager.GetAddValueByKey, and GetAddCategory searches the content's
 * categories by token reference.
 */
using System.Linq;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审内容的分值与参数类别；内容为空时分值为空串、类别为 null
    /// </summary>
    public class ZbReviewContentManager
    {
        private readonly ZbReviewContent _content;

        public ZbReviewContentManager(ZbReviewContent content)
        {
            _content = content;
        }

        /// <summary>
        /// 推荐中标候选人内容的分值（point）
        /// </summary>
        public string GetPartPointValue()
        {
            // The key is point, which is distinct from point_default. A content with only default,
            // low and high entries therefore returns an empty string here.
            return ZbAddsManager.GetAddValueByKey(_content?.Adds, "point");
        }

        public string GetPointDefaultValue()
        {
            return ZbAddsManager.GetAddValueByKey(_content?.Adds, "point_default");
        }

        public string GetPointLowValue()
        {
            return ZbAddsManager.GetAddValueByKey(_content?.Adds, "point_low");
        }

        public string GetPointHighValue()
        {
            return ZbAddsManager.GetAddValueByKey(_content?.Adds, "point_high");
        }

        public AddCategory GetAddCategory(string tokenref)
        {
            // Returns the first match when several categories share a Tokenref. The comparison is
            // ordinal and case-sensitive.
            return _content?.AddCategorys.AddCategoryList.FirstOrDefault(a => a.Tokenref == tokenref);
        }
    }
}
