/*
 * Checks each XOther row marked "UnitOther_Cbh", "UnitOther_Yzgc" or "UnitOther_OtherZdje" against
 * the summed SelfPay of the XLimited rows that share its Pid and Mid and carry the matching detail
 * mark. DoCalu runs InitData to load the XOther rows into DicZbXLimited. It then runs DoCaluEx,
 * which compares each row's SelfPay to its detail sum within DoubleRange, and stores the
 * mismatches under "default".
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
    /// 其他项目 与对应明细表合计金额
    /// </summary>
    public class CheckZljXotherDetail:CheckBaseCode
    {
        /// <summary>
        /// Other-item rows marked Cbh, Yzgc or OtherZdje, keyed by "Pid-Mid-Mark".
        /// </summary>
        public Dictionary<string, XOther> DicZbXLimited
        {
            get;
            set;
        }

        public Dictionary<string, XOther> GetZljFeeList()
        {
            // Only the three listed marks pass this filter, which is what guarantees that the
            // switch in DoCaluEx always finds a case. A missing helper gives a null list.
            var list = SqliteZbQdDbHelper?.DataListFromTable<XOther>()?
                .Where(tt=>
                !String.IsNullOrEmpty(tt.Mark) &&
                (tt.Mark.Equals("UnitOther_Cbh") || tt.Mark.Equals("UnitOther_Yzgc") || tt.Mark.Equals("UnitOther_OtherZdje"))
                )?.ToList();
            return ToDictionary(list);
        }
        /// <summary>
        /// The first row per "Pid-Mid-Mark" key wins, so rows with different marks sharing the
        /// same Pid and Mid are all kept. A null list gives an empty map.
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
                var key = string.Format("{0}-{1}-{2}", item.Pid, item.Mid, item.Mark);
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
            // Empties the old dictionary before replacing it, so earlier holders of the reference
            // see no entries.
            DicZbXLimited?.Clear();
            this.DicZbXLimited = GetZljFeeList();
        }
        /// <summary>
        /// InitData must run first, because DicZbXLimited is iterated without a null check.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXLimited.Keys)
            {
                var item = DicZbXLimited[key];
                // The fallback only stays in place if a Mark outside the three cases arrives. In
                // that case the detail query would match only rows marked "null".
                var mark = "null";

                // Translates the XOther mark into the XLimited spelling, which adds an underscore
                // after "Unit". For example, "UnitOther_Yzgc" becomes "Unit_Other_Yzgc".
                switch (item.Mark)
                {
                    case "UnitOther_Cbh":
                        mark = "Unit_Other_Cbh";
                        break;
                    case "UnitOther_Yzgc":
                        mark = "Unit_Other_Yzgc";
                        break;
                    case "UnitOther_OtherZdje":
                        mark = "Unit_Other_OtherZdje";
                        break;
                }

                // Details come from the separate XLimited table and must match Mid, Pid and the
                // translated mark. The table is reread for each parent row.
                var llstAll =
                    SqliteZbQdDbHelper?.DataListFromTable<XLimited>()?
                        .Where(tt => !string.IsNullOrEmpty(tt.Mark)
                                   && tt.Mid.Equals(item.Mid)
                                   && tt.Pid.Equals(item.Pid)
                        && tt.Mark.Equals(mark)
                        )?
                        .ToList();

                // With no matching XLimited rows, or no helper, the sum stays 0. The parent is
                // then reported if its SelfPay differs from zero by more than DoubleRange.
                double sumSp = 0d;
                if (llstAll != null)
                {
                    foreach (var item1 in llstAll)
                    {
                        sumSp += ToDoubleOrZero(item1.SelfPay);

                    }
                }

                // Example: an OtherZdje row with SelfPay 300 and XLimited details of 100 and 150
                // sums to 250. The gap of 50 is reported when it exceeds DoubleRange.
                if (Math.Abs(sumSp - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                {
                    // Unlike the other checks, CheckDesc is used without the "(其他项目)" suffix, and
                    // a null CheckDesc becomes an empty string.
                    var addItem = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = CheckDesc ?? "",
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

            // All mismatches from every mark are gathered in one list under the single "default"
            // key.
            CheckResultData.Add("default", lst);
        }
    }
}
