/*
 * Looks up and writes parameter values by key in a ZbAdds list. ZbReviewContentManager reads point
 * values through this class.
 */
using System.Linq;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 按键读写参数值
    /// </summary>
    public static class ZbAddsManager
    {
        /// <summary>
        /// 第一个键相同的参数值；无此参数时为空串
        /// </summary>
        public static string GetAddValueByKey(ZbAdds adds, string key)
        {
            // A null adds makes this null, and so the method returns an empty string. Keys are
            // compared ordinally and case-sensitively, so "Point" does not match "point".
            var add = adds?.AddList.FirstOrDefault(a => a.Key == key);
            return add?.Value ?? string.Empty;
        }

        /// <summary>
        /// 写第一个键相同的参数值；无此参数时添加一个
        /// </summary>
        public static void SetAddValueByKey(ZbAdds adds, string key, string value)
        {
            // Unlike the getter, this method has no null-conditional access on adds.
            var add = adds.AddList.FirstOrDefault(a => a.Key == key);
            if (add == null)
            {
                // A new entry is appended at the end. Only the first match is ever updated, so a
                // later entry with the same key keeps its value.
                adds.AddList.Add(new ZbAdd { Key = key, Value = value });
            }
            else
            {
                add.Value = value;
            }
        }
    }
}
