using System.Linq;
using ServiceContract.drarolia.zb.Review;

namespace SolraTra.Operation
{
    /// <summary>
    /// 方法组查询
    /// </summary>
    public static class MethodgroupManagerHelper
    {
        /// <summary>
        /// 组中算法引用为 wayref 的第一个方法；组为空或无此方法时为 null
        /// </summary>
        public static MethodItem GetTjMethodAddsByWayref(Methodgroup group, string wayref)
        {
            return group?.MethodItems.MethodItemList.FirstOrDefault(m => m.Wayref == wayref);
        }
    }
}
