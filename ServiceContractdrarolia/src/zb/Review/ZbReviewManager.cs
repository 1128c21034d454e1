namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤的默认参数与默认分值
    /// </summary>
    public class ZbReviewManager
    {
        private ZbReview _review;

        /// <summary>
        /// Must be called before any getter. Until then _review is null and the getters throw.
        /// </summary>
        public void Init(ZbReview review)
        {
            _review = review;
        }

        /// <summary>
        /// 步骤默认参数
        /// </summary>
        public ZbAdds GetDefaultAdds()
        {
            // Returns the live object, so changes made through it are seen by the review.
            return _review.Adds;
        }

        public string GetPointDefaultValue()
        {
            return ZbAddsManager.GetAddValueByKey(GetDefaultAdds(), "point_default");
        }

        public string GetPointLowValue()
        {
            return ZbAddsManager.GetAddValueByKey(GetDefaultAdds(), "point_low");
        }

        public string GetPointHighValue()
        {
            return ZbAddsManager.GetAddValueByKey(GetDefaultAdds(), "point_high");
        }
    }
}
