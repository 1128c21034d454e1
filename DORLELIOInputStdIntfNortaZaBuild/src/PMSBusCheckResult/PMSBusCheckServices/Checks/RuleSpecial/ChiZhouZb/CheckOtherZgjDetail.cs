/*
 * Checks that each XOther row marked "UnitOther_Zgj" has a SelfPay matching, within DoubleRange,
 * the summed SelfPay of the XOther rows marked "UnitOther_Zygczgj" or "UnitOther_Tec" that share
 * its Pid and Mid. DoCalu runs InitData to load the parent rows into DicZbXLimited. It then runs
 * DoCaluEx, which appends one CheckResultData per mismatch, and stores the list under "default".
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
    /// 其他项目 暂估价 与其明细之和
    /// </summary>
    public class CheckOtherZgjDetail : CheckBaseCode
    {
        public Dictionary<string, XOther> DicZbXLimited {
            get;
            set;
        }

        public Dictionary<string, XOther> GetZljFeeList()
        {

            // Keeps only rows whose Mark is exactly "UnitOther_Zgj". With no database helper, the
            // null-conditional chain passes a null list on to ToDictionary.
            var list = SqliteZbQdDbHelper?.DataListFromTable<XOther >()?.Where(tt => !String.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("UnitOther_Zgj"))?.ToList();

            return ToDictionary(list);
        }
        /// <summary>
        /// Keys each row as "Pid-Mid", so Pid 3 and Mid 7 give "3-7". Only the first row per key is
        /// kept, and a null list yields an empty map.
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
            // The old dictionary is emptied before the new one replaces it, so anything still
            // holding the previous reference sees it empty.
            DicZbXLimited?.Clear();
            this.DicZbXLimited = GetZljFeeList();
        }

        /// <summary>
        /// InitData must run first, because DicZbXLimited is iterated directly. Example: a parent
        /// SelfPay of 100 with details 60 and 40 sums to 100 and passes. Details of 60 and 30 leave
        /// a gap of 10, which is reported if it exceeds DoubleRange.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXLimited.Keys)
            {
                var item = DicZbXLimited[key];

                var llstAll =
                    SqliteZbQdDbHelper?.DataListFromTable<XOther>()?
                        .Where(tt => !string.IsNullOrEmpty(tt.Mark)
                                   && tt.Mid.Equals(item.Mid)
                                   && tt.Pid.Equals(item.Pid)
                        && (tt.Mark.Equals("UnitOther_Zygczgj") || (tt.Mark.Equals("UnitOther_Tec")))
                        )?
                        .ToList();

                double sumSp = 0d;
                // With no helper the detail list is null and the sum stays 0, so a parent whose
                // SelfPay differs from zero by more than DoubleRange is reported.
                if (llstAll != null)
                {
                    foreach (var item1 in llstAll)
                    {
                        sumSp += ToDoubleOrZero(item1.SelfPay);

                    }
                }

                if (Math.Abs(sumSp - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                {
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
