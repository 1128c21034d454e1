/*
 * Loads BpMonomial, BpSingleUnit and OInfo rows from two SQLite helpers, SqliteDbHelper and
 * SqliteZbQdDbHelper, into keyed dictionaries that subclasses compare in DoCaluEx. DoCalu fixes
 * the call order: InitData rebuilds every dictionary, DoCaluEx fills a fresh result list, and the
 * list is then stored under the key "default". A null helper or a null row list yields an empty
 * dictionary rather than null, so subclasses can look up keys without null checks.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 清单与招标其他信息一致性检查基类
    /// </summary>
    public class CheckOtherXysBase : CheckBaseCode
    {
        /// <summary>
        /// Each pair holds the Zb copy and the SqliteDbHelper copy of the same table. Monomials and
        /// single units are keyed by Guid, and OInfo rows by Mark.
        /// </summary>
        public Dictionary<string, BpMonomial> DicZbBpMonomial { get; set; }
        public Dictionary<string, BpMonomial> DicBpMonomial { get; set; }
        public Dictionary<string, BpSingleUnit> DicZbBpSingleUnit { get; set; }
        public Dictionary<string, BpSingleUnit> DicBpSingleUnit { get; set; }
        public Dictionary<string, OInfo> DicZbOInfo { get; set; }
        public Dictionary<string, OInfo> DicOInfo { get; set; }
        public CheckOtherXysBase() : base()
        {

        }
        /// <summary>
        /// Builds a Guid-keyed dictionary; null input gives an empty one, and when two items share
        /// a Guid the first one is kept. Example: items A, B and A2 with Guids g1, g2 and g1 give
        /// {g1: A, g2: B}.
        /// </summary>
        public static Dictionary<string, BpMonomial> ToDictionary(List<BpMonomial> list)
        {
            if (list == null)
            {
                return new Dictionary<string, BpMonomial>();
            }
            var dc = new Dictionary<string, BpMonomial>();
            foreach (var item in list)
            {
                var code = item.Guid;
                if (!dc.ContainsKey(code))
                {
                    dc.Add(code, item);
                }
            }
            return dc;
        }
        static Dictionary<string, BpSingleUnit> ToDictionary(List<BpSingleUnit> list)
        {
            if (list == null)
            {
                return new Dictionary<string, BpSingleUnit>();
            }
            var dc = new Dictionary<string, BpSingleUnit>();
            foreach (var item in list)
            {
                var code = item.Guid;
                if (!dc.ContainsKey(code))
                {
                    dc.Add(code, item);
                }
            }
            return dc;
        }
        /// <summary>
        /// OInfo rows with a null or empty Mark are dropped, since Mark is the lookup key; for
        /// duplicate Marks the first row is kept.
        /// </summary>
        static Dictionary<string, OInfo> ToDictionary(List<OInfo> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OInfo>();
            }
            var dc = new Dictionary<string, OInfo>();
            foreach (var item in list)
            {
                var code = item.Mark;
                if (string.IsNullOrEmpty(code))
                {
                    continue;
                }
                if (!dc.ContainsKey(code))
                {
                    dc.Add(code, item);
                }
            }
            return dc;
        }
        /// <summary>
        /// The GetZb methods read from SqliteZbQdDbHelper. Their null-conditional calls return an
        /// empty dictionary when the helper or its row list is null.
        /// </summary>
        public Dictionary<string, BpMonomial> GetZbBpMonomial()
        {
            var lst = SqliteZbQdDbHelper?.DataListFromTable<BpMonomial>()?.ToList();
            return ToDictionary(lst);
        }
        public Dictionary<string, BpSingleUnit> GetZbBpSingleUnit()
        {
            var lst = SqliteZbQdDbHelper?.DataListFromTable<BpSingleUnit>()?.ToList();
            return ToDictionary(lst);
        }
        public Dictionary<string, OInfo> GetZbOInfoList()
        {
            var lst = SqliteZbQdDbHelper?.DataListFromTable<OInfo>()?.ToList();
            return ToDictionary(lst);
        }
        /// <summary>
        /// Hook for subclasses; this base adds no results.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }
        /// <summary>
        /// Runs the base initialisation first, then rebuilds all six dictionaries.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Clear empties the previously held dictionaries before new ones are assigned, so any
            // code still holding the old instances sees them empty.
            DicBpMonomial?.Clear();
            DicBpSingleUnit?.Clear();
            DicZbBpMonomial?.Clear();
            DicZbBpSingleUnit?.Clear();
            DicZbOInfo?.Clear();
            DicOInfo?.Clear();
            // The non-Zb dictionaries come from SqliteDbHelper, and the Zb ones from the GetZb
            // methods.
            var monomials = SqliteDbHelper?.DataListFromTable<BpMonomial>()?.ToList();
            DicBpMonomial = ToDictionary(monomials);
            var singleUnits = SqliteDbHelper?.DataListFromTable<BpSingleUnit>()?.ToList();
            DicBpSingleUnit = ToDictionary(singleUnits);
            DicZbBpMonomial = GetZbBpMonomial();
            DicZbBpSingleUnit = GetZbBpSingleUnit();
            
            var infos = SqliteDbHelper?.DataListFromTable<OInfo>()?.ToList();
            DicOInfo = ToDictionary(infos);
            DicZbOInfo = GetZbOInfoList();

        }

        public override void DoCalu()
        {
            // Each call starts a new list, so rows from an earlier run are not carried over in
            // lst.
            List<CheckResultData> lst = new List<CheckResultData>();
            // InitData must run before DoCaluEx, because the subclasses' lookups read the
            // dictionaries it builds. CheckGcxxDiffZbInfo, for example, throws if its key is
            // absent.
            InitData();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
