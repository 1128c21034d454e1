/*
 * Checks that each XOther row marked "UnitOther_Zdje" has a SelfPay matching, within DoubleRange,
 * the summed SelfPay of the XOther rows with the same Pid and Mid marked "UnitOther_Cbh",
 * "UnitOther_Yzgc" or "UnitOther_OtherZdje". DoCalu runs InitData to load the parent rows into
 * DicZbXLimited. It then runs DoCaluEx, which appends one CheckResultData per mismatch, and stores
 * the list under "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 其他项目 暂定金额 与其明细之和
    /// </summary>
    public class CheckZljDetail : CheckBaseCode
    {
        public Dictionary<string, XOther> DicZbXLimited {
            get;
            set;
        }

        public Dictionary<string, XOther> GetZljFeeList()
        {

            // Parent rows are selected by an exact Mark of "UnitOther_Zdje". A missing helper
            // yields a null list.
            var list = SqliteZbQdDbHelper?.DataListFromTable<XOther >()?.Where(tt => !String.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("UnitOther_Zdje"))?.ToList();

            return ToDictionary(list);
        }
        /// <summary>
        /// Keys rows as "Pid-Mid" and keeps the first row per key. A null list becomes an empty
        /// map.
        /// </summary>
        private static Dictionary<string, XOther> ToDictionary(List<XOther> list)
        {
            if (list == null)
            {
                return new Dictionary<string, XOther>();
            }
            var keyValuePairs = new Dictionary<string, XOther>();
            foreach (var item in list)
            {
                var key = string.Format("{0}-{1}", item.Pid, item.Mid);
                if (!keyValuePairs.ContainsKey(key))
                {
                    keyValuePairs.Add(key, item);
                }
            }
            return keyValuePairs;
        }

        public override void InitData()
        {
            base.InitData();
            // The old dictionary is emptied rather than only replaced, so earlier references see
            // no entries.
            DicZbXLimited?.Clear();
            this.DicZbXLimited = GetZljFeeList();
        }

        /// <summary>
        /// InitData must run first, because DicZbXLimited is iterated directly.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXLimited.Keys)
            {
                var item = DicZbXLimited[key];

                // Parent and detail rows come from the same XOther table and are told apart only
                // by Mark. Each parent rereads the table and matches both Mid and Pid.
                var llstAll =
                    SqliteZbQdDbHelper?.DataListFromTable<XOther>()?
                        .Where(tt => !string.IsNullOrEmpty(tt.Mark)
                                   && tt.Mid.Equals(item.Mid)
                                   && tt.Pid.Equals(item.Pid)
                        && (tt.Mark.Equals("UnitOther_Cbh") || tt.Mark.Equals("UnitOther_Yzgc") ||
                            tt.Mark.Equals("UnitOther_OtherZdje")))?
                        .ToList();

                // Example: parent SelfPay 500 with details 200, 200 and 100 sums to 500 and
                // passes. If the 100 row is absent, the gap of 100 is reported when it exceeds
                // DoubleRange. With no detail rows the sum is 0.
                double sumSp = 0d;
                if (llstAll != null)
                {
                    foreach (var item1 in llstAll)
                    {
                        sumSp += ToDoubleOrZero(item1.SelfPay);

                    }
                }
               
                if (Math.Abs(sumSp - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                {
                    // TendValue carries the parent's SelfPay and StdValue the detail sum, both
                    // formatted by DoubletoString.
                    var addItem = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = CheckDesc + "(其他项目)",
                        Code = string.Empty,
                        Name = item.Name,
                        TendValue = DoubletoString(ToDoubleOrZero(item.SelfPay)),
                        StdValue = DoubletoString(ToDoubleOrZero(sumSp))
                    };
                    lst.Add(addItem);
                }
            }
        }

        /// <summary>
        /// 执行计算
        /// </summary>
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);

            CheckResultData.Add("default",lst);
        }

    }
}
