/*
 * Checks, for each unit identified by Pid and Mid, that its Unit_Total fee equals the sum of its
 * component fees. DoCaluEx reads all FeeRow rows that have a Mark, groups them by Pid and Mid,
 * adds up the six component marks in each group and compares the result with Unit_Total. DoCalu
 * runs InitData, then DoCaluEx, and stores the results under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckResult.DORLELIOBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZySum : CheckBaseCode
    {
        /// <summary>
        /// 费用
        /// </summary>
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            var xfee_list = this.SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark)).ToList();
            // A null table read ends the check with no results.
            if (xfee_list == null) return;

            //单位工程 各专业的同名费用
            var unit_dyf_list = xfee_list.GroupBy(m => new { m.Pid, m.Mid })
                .Select(group => new { group.Key, Count = group.Count() })
                .Where(w => w.Count > 1)
                .ToList();
            foreach (var dyf in unit_dyf_list)
            {
                double sumFee_chaojia = 0;
                var total_num = 0.0;

                var key = dyf.Key;
                var cdi_list = xfee_list.Where(m => m.Pid.Equals(key.Pid) && m.Mid.Equals(key.Mid)).ToList();
                // Rows with any other Mark are ignored. If several rows carry Unit_Total, the last
                // one read wins; with none, total_num stays 0. Example: Section_Total 100, Measuer
                // 20 and Tax 10 sum to 130, which is compared with Unit_Total.
                foreach (var dyc in cdi_list)
                {
                    switch (dyc.Mark)
                    {
                        case "Unit_Section_Total":
                        case "Unit_Measuer":
                        case "Unit_Zbset":
                        case "Unit_Other":
                        case "Unit_Tax":
                        case "Unit_RuleFee":
                            sumFee_chaojia += ToDoubleOrZero(dyc.SelfPay);
                            break;

                        case "Unit_Total":
                            total_num = ToDoubleOrZero(dyc.SelfPay);
                            break;
                    }
                }

                // A result is added only when the absolute difference exceeds DoubleRange.
                if (Math.Abs(ToDoubleOrZero(total_num) - ToDoubleOrZero(sumFee_chaojia)) > DoubleRange)
                {
                    var checkCode = new ServiceContract.drarolia.Check.Enties.CheckResultData()
                    {
                        CheckName = "单位工程汇总",
                    };
                    checkCode.CheckDesc = this.CheckDesc??"";
                    checkCode.Code = string.Empty;
                    checkCode.Name = string.Empty;
                    // Values are formatted with the invariant culture, so the decimal separator
                    // does not depend on the machine's locale.
                    checkCode.TendValue = ToDoubleOrZero(total_num).ToString(CultureInfo.InvariantCulture);
                    checkCode.StdValue = ToDoubleOrZero(sumFee_chaojia).ToString(CultureInfo.InvariantCulture);
                    lst.Add(checkCode);
                }
            }

        }


        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();

            InitData();

            DoCaluEx(lst);

            CheckResultData.Add("default", lst);
        }


        public CheckZySum()
        {

        }
    }
}
