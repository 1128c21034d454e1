/*
 * Loads bill items (OtecRecord), OOdd records and OJg records into dictionaries keyed by Pid-Uid,
 * once from the project database and once from the tender bill database, so that derived checks
 * can pair each project record with its tender counterpart. DoCalu first runs InitData to fill the
 * dictionaries, then runs DoCaluEx, which subclasses override to append results, and finally
 * stores the result list. Bill items are filtered by the current Group. OOdd records lose the
 * Prj_Sum_Total row, and OJg records are taken unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtQdXysBase : CheckBaseCode
    {
        /// <summary>
        /// 清单信息
        /// </summary>
        public Dictionary<string, OtecRecord> DicOTec { get; set; }
        /// <summary>
        /// 其它费用信息
        /// </summary>
        public Dictionary<string, OOther> DicOOther { get; set; }
        /// <summary>
        /// 招标文件其它费用信息
        /// </summary>
        public Dictionary<string, OOther> DicZbOOther { get; set; }
        /// <summary>
        /// Tender bill items, keyed and filtered the same way as DicOTec so that keys can be
        /// matched across the two sides.
        /// </summary>
        public Dictionary<string, OtecRecord> DicZbOTec { get; set; }
        public Dictionary<string, OoddRecord> DicOOdd { get; set; }
        public Dictionary<string, OoddRecord> DicZbOOdd { get; set; }
        public Dictionary<string, OjgRecord> DicOJg { get; set; }
        public Dictionary<string, OjgRecord> DicZbOJg { get; set; }
        public CheckZtQdXysBase()
        {
        }

        private static Dictionary<string, OOther> ToDictionary(List<OOther> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OOther>();
            }
            var dic = new Dictionary<string, OOther>();
            foreach (var v in list)
            {
                var key = $"{v.Pid}-{v.Uid}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, v);
                }
            }
            return dic;
        }
        /// <summary>
        /// Keys each record as Pid-Uid; for example, Pid 3 and Uid 7 give "3-7". A later record
        /// with the same key is skipped, so the first one wins. A null list, which the ?. chains
        /// produce when a database helper is missing, gives an empty dictionary rather than null.
        /// </summary>
        private static Dictionary<string, OtecRecord> ToDictionary(List<OtecRecord> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OtecRecord>();
            }
            var dic = new Dictionary<string, OtecRecord>();
            foreach (var v in list)
            {
                var key = $"{v.Pid}-{v.Uid}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, v);
                }
            }
            return dic;
        }
        private static Dictionary<string, OoddRecord> ToDictionary(List<OoddRecord> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OoddRecord>();
            }
            var dic = new Dictionary<string, OoddRecord>();
            foreach (var v in list)
            {
                var key = $"{v.Pid}-{v.Uid}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, v);
                }
            }
            return dic;
        }
        private static Dictionary<string, OjgRecord> ToDictionary(List<OjgRecord> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OjgRecord>();
            }
            var dic = new Dictionary<string, OjgRecord>();
            foreach (var v in list)
            {
                var key = $"{v.Pid}-{v.Uid}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, v);
                }
            }
            return dic;
        }

        /// <summary>
        /// 获得招标文件清单字典
        /// </summary>
        /// <returns>获得招标文件清单字典</returns>
        public Dictionary<string, OtecRecord> GetZbQdOTecList()
        {
            // Uses the same Group filter as the project side, so that both dictionaries hold the
            // same kind of bill item.
            var arr = SqliteZbQdDbHelper?.DataListFromTable<OtecRecord>()?.Where(CheckTecItem)?.ToList();
            return ToDictionary(arr);
        }
        /// <summary>
        /// 获得招标文件OOdd字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, OoddRecord> GetZbOOddList()
        {
            var arr = SqliteZbQdDbHelper?.DataListFromTable<OoddRecord>()?.Where(CheckOOddItem)?.ToList();
            return ToDictionary(arr);
        }
        /// <summary>
        /// 获得招标文件OJg字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, OjgRecord> GetZbOJgList()
        {
            // Unlike bill items and OOdd records, OJg records are taken without a filter.
            var arr = SqliteZbQdDbHelper?.DataListFromTable<OjgRecord>()?.ToList();
            return ToDictionary(arr);
        }
        private bool CheckTecItem(OtecRecord obj)
        {
            // Inclusive Type ranges per group: SingleItem keeps 8 to 9, SingleSection keeps 1 to
            // 5, and SingleQuota keeps 10 to 999. For example, Type 4 passes only under
            // SingleSection. Groups.All and any unlisted group keep no items.
            switch (Group)
            {
                case Groups.All:
                    return false;
                case Groups.SingleItem:
                    return obj.Type >= 8 && obj.Type <= 9;
                case Groups.SingleSection:
                    return obj.Type >= 1 && obj.Type <= 5;
                case Groups.SingleQuota:
                    return obj.Type >= 10 && obj.Type <= 999;
                default:
                    return false;
            }
        }
        private bool CheckOOddItem(OoddRecord obj)
        {
            if (obj.Mark == null) return true;
            // The comparison ignores case, so a Mark of prj_sum_total is dropped too.
            return !"Prj_Sum_Total".ToUpper().Equals(obj.Mark.ToUpper());
        }
        public override void InitData()
        {
            base.InitData();
            // Existing dictionaries are emptied before being replaced, so a caller still holding
            // an old instance sees it empty.
            DicOTec?.Clear();
            DicZbOTec?.Clear();
            DicOOther?.Clear();
            DicOOdd?.Clear();
            DicZbOOdd?.Clear();
            DicOJg?.Clear();
            DicZbOJg?.Clear();
            // Project records come from SqliteDbHelper, and tender records come from
            // SqliteZbQdDbHelper through the Get methods below.
            var arr = SqliteDbHelper?.DataListFromTable<OtecRecord>()?.Where(CheckTecItem)?.ToList();
            DicOTec = ToDictionary(arr);
            var arrOdd =
                SqliteDbHelper?.DataListFromTable<OoddRecord>()?.Where(CheckOOddItem)?.ToList();
            DicOOdd = ToDictionary(arrOdd);
            var arrJg = SqliteDbHelper?.DataListFromTable<OjgRecord>()?.ToList();
            DicOJg = ToDictionary(arrJg);
            DicZbOTec = GetZbQdOTecList();
            DicZbOOdd = GetZbOOddList();
            DicZbOJg = GetZbOJgList();
        }

        /// <summary>
        /// Hook for subclasses to append their results to lst; the base adds nothing.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
        }
        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            // InitData must run before DoCaluEx, because subclasses read the dictionaries it
            // fills.
            InitData();
            DoCaluEx(lst);
            // The collected results are stored under the "default" key.
            CheckResultData.Add("default",lst);
        }
    }
}
