/*
 * Compares each single unit's standard-site surcharge in the other-items table (Mark
 * UnitOther_Cbh) with the same charge in the limited-items table (Mark Unit_Other_Cbh). The unit
 * list and both tables are read once after InitData. For each unit, the first matching row of each
 * table supplies a SelfPay, and a mismatch adds one result to the list stored under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 其他项目标化工地增加费对比
    /// </summary>
    public class CheckXotherBhgd : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();

            List<CheckResultData> resultData = new List<CheckResultData>();

            //其他项目清单
            List<XOther> xOtherLi = SqliteDbHelper.DataListFromTable<XOther>().ToList();

            //限额项目清单
            List<XLimited> xLimiteLi = SqliteDbHelper.DataListFromTable<XLimited>().ToList();

            List<BpSingleUnit> bpSingleUnitLi = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();

            foreach (var single in bpSingleUnitLi)
            {
                double? tXOther = xOtherLi.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Cbh"))?.SelfPay;
                // Limited rows use the same keys as other-items rows: Pid is the unit's Id and Mid
                // is the unit's Pid.
                double? sLimited = xLimiteLi.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Other_Cbh"))?.SelfPay;
                // This uses >=, so a difference exactly equal to DoubleRange is reported, unlike
                // the fee-rate comparisons, which use a strict test.
                if (Math.Abs(ToDoubleOrZero(tXOther) - ToDoubleOrZero(sLimited)) >= DoubleRange)
                {
                    CheckResultData resData = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-其他项目标化工地增加费对比",
                        CheckDesc = CheckDesc,
                        Code = string.Empty,
                        Name = string.Empty,
                        TendValue = String.Format("{0}", ToDoubleOrZero(tXOther)),
                        StdValue = String.Format("{0}", ToDoubleOrZero(sLimited))
                    };
                    resultData.Add(resData);
                }
            }
            // Stored even when empty.
            CheckResultData.Add("default", resultData);
        }
    }
}
