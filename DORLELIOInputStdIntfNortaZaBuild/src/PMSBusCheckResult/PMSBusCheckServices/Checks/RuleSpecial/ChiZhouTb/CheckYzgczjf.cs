/*
 * Compares each single unit's quality-project surcharge in the other-items table (Mark
 * UnitOther_Yzgc) with the fee-rate table (Mark Unit_Yzgc). InitData runs first, then the unit
 * list and both tables are loaded once. Each unit's first matching row in each table is found by
 * Pid equal to its Id and Mid equal to its Pid, and differences above DoubleRange become results
 * collected under "default".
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
    /// 优质工程增加费对比
    /// </summary>
    public class CheckYzgczjf : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();

            List<CheckResultData> resultData = new List<CheckResultData>();

            //其他项目清单
            List<XOther> xOtherLi = SqliteDbHelper.DataListFromTable<XOther>().ToList();

            //费率项目
            List<FeeRow> xFeeLi = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();

            List<BpSingleUnit> bpSingleUnitLi = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();

            foreach (var single in bpSingleUnitLi)
            {
                double? tXOther = xOtherLi.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Yzgc"))?.SelfPay;
                double? sXFee = xFeeLi.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Yzgc"))?.SelfPay;
                if (Math.Abs(ToDoubleOrZero(tXOther) - ToDoubleOrZero(sXFee)) > DoubleRange)
                {
                    CheckResultData resData = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-优质工程增加费对比",
                        CheckDesc = CheckDesc,
                        Code = string.Empty,
                        Name = string.Empty,
                        TendValue = String.Format("{0}", ToDoubleOrZero(tXOther)),
                        StdValue = String.Format("{0}", ToDoubleOrZero(sXFee))
                    };
                    resultData.Add(resData);
                }
            }
            // One list is stored per run, and it is empty if every unit matched.
            CheckResultData.Add("default", resultData);
        }
    }
}
