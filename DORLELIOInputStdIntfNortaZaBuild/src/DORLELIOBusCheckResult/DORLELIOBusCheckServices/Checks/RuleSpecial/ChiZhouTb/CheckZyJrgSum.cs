/*
 * Checks each unit's other-item amount against the sum of its detail rows and records a result for
 * every mismatch. InitData loads the XOther rows marked "UnitOther_Jrg" into DicTbXOther keyed by
 * Pid and Mid. DoCaluEx then sums SelfPay over the XRgLimited rows with the same Mid and Pid whose
 * Mark is one of three begin marks, and compares that sum with the entry's own SelfPay. DoCalu
 * calls InitData before DoCaluEx and stores the list under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckResult.DORLELIOBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZyJrgSum : CheckBaseCode
    {
        /// <summary>
        /// 其他汇总
        /// </summary>
        public Dictionary<string, PMSSqliteEnties.DbModels.XOther> DicTbXOther { get; set; }

        /// <summary>
        /// Runs the base setup first, then empties any previous dictionary and replaces it with a
        /// fresh read, so DoCaluEx sees only current table contents.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            DicTbXOther?.Clear();
            DicTbXOther = GetJrgSumList();
        }

        /// <summary>
        /// Needs DicTbXOther already filled by InitData. If the helper or its table read yields
        /// null, ysValue stays 0. Example: detail rows of 50, 30 and 20 sum to 100; an entry
        /// SelfPay of 101 then adds a result whenever DoubleRange is below 1.
        /// </summary>
        public virtual void DoCaluEx(List<ServiceContract.drarolia.Check.Enties.CheckResultData> lst)
        {
            foreach (var key in DicTbXOther.Keys)
            {
                var value = DicTbXOther[key];

                //其他分类基数
                var jrg_jsjc_list = this.SqliteDbHelper?.DataListFromTable<PMSSqliteEnties.DbModels.XRgLimited>()?
                    .Where(tt => !string.IsNullOrEmpty(tt.Mark)
                                    && tt.Mid.Equals(value.Mid)
                                    && tt.Pid.Equals(value.Pid)
                                    && (tt.Mark.Equals("Unit_WorkFeeBegin") || tt.Mark.Equals("Unit_MaterialFeeBegin") || tt.Mark.Equals("Unit_MachineFeeBegin"))
                           ).ToList();
                double ysValue = 0;
                if (jrg_jsjc_list != null)
                {
                    foreach (var item in jrg_jsjc_list)
                    {
                        ysValue += ToDoubleOrZero(item.SelfPay);
                    }
                }

                // Only an absolute difference greater than DoubleRange counts; a difference
                // exactly equal to it is not reported.
                if (Math.Abs(ysValue - ToDoubleOrZero(value.SelfPay)) > DoubleRange)
                {
                    var checkCode = new ServiceContract.drarolia.Check.Enties.CheckResultData()
                    {
                        CheckName = GetCheckName(value.Mid, value.Pid),
                        CheckDesc = CheckDesc + "(其他项目)",
                    };
                    checkCode.Code = string.Empty;
                    checkCode.Name = value.Name;
                    // TendValue holds the entry's recorded amount and StdValue the sum computed
                    // from detail rows.
                    checkCode.TendValue = DoubletoString(ToDoubleOrZero(value.SelfPay));
                    checkCode.StdValue = DoubletoString(ToDoubleOrZero(ysValue));
                    lst.Add(checkCode);
                }
            }
        }


        public override void DoCalu()
        {
            List<ServiceContract.drarolia.Check.Enties.CheckResultData> lst = new List<ServiceContract.drarolia.Check.Enties.CheckResultData>();

            InitData();

            DoCaluEx(lst);

            CheckResultData.Add("default", lst);
        }


        /// <summary>
        /// 获取其他费用
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, PMSSqliteEnties.DbModels.XOther> GetJrgSumList()
        {
            // Mark is tested for empty before Equals, so rows with a null Mark are skipped.
            var tb = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Jrg")).ToList();
            return ToDictionary(tb);
        }

        private static Dictionary<string, PMSSqliteEnties.DbModels.XOther> ToDictionary(List<PMSSqliteEnties.DbModels.XOther> list)
        {
            if (list == null) return new Dictionary<string, PMSSqliteEnties.DbModels.XOther>();
            else
            {
                Dictionary<string, PMSSqliteEnties.DbModels.XOther> dic = new Dictionary<string, PMSSqliteEnties.DbModels.XOther>();
                foreach (var item in list)
                {
                    // Key is Pid, a dash, then Mid, so Pid 3 with Mid 7 gives "3-7"; only the
                    // first row per key is kept.
                    var key = string.Format("{0}-{1}", item.Pid, item.Mid);
                    if (!dic.ContainsKey(key))
                    {
                        dic.Add(key, item);
                    }
                }
                return dic;
            }
        }


        public CheckZyJrgSum()
        {

        }
    }
}
