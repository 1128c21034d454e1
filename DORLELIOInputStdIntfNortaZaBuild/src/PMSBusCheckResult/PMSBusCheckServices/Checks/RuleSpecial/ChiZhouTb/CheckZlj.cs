/*
 * Runs two checks per unit on the amount held in the XOther row marked UnitOther_Zdje. First, that
 * amount must equal the summed SelfPay of the unit's XLimited rows. Second, it must equal the
 * FeeRow marked Unit_Zlje. Each failed comparison adds its own CheckResultData, so one unit can
 * contribute two results. All results are registered under "default" after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZlj : CheckBaseCode
    {
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            InitData();//初始化数据
            var listResult = new List<CheckResultData>();
            var listOhter = SqliteDbHelper.DataListFromTable<XOther>().ToList();//其他项目数据
            var listF = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();//费用数据
            var listbpu = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();//单位数据
            foreach (var single in listbpu)
            {
                //其他项目
                var Zdje = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Zdje"))?.SelfPay;
                //暂列金
                var LimitList = SqliteDbHelper.DataListFromTable<XLimited>().Where(a => a.Pid == single.Id && a.Mid == single.Pid && !string.IsNullOrEmpty(a.Mark)).ToList();
                // XLimited is read from the database inside the loop, once per unit, and any row
                // with a non-empty Mark counts, whatever that Mark is. For example, rows of 1000
                // and 500 sum to 1500, and a stored 1400 gives a difference of 100.
                double Sum = 0;
                foreach (var limitPrice in LimitList)
                {
                    Sum += ToDoubleOrZero(limitPrice.SelfPay);
                }
                // The test is strictly greater than DoubleRange, the same as in the second check
                // below.
                if (Math.Abs(Sum - ToDoubleOrZero(Zdje)) > DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-暂列金额计算错误",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue is the stored UnitOther_Zdje amount and StdValue the computed
                    // XLimited sum.
                    clause.TendValue = $"{ToDoubleOrZero(Zdje)}";
                    clause.StdValue = $"{Sum}";
                    listResult.Add(clause);
                }
                // This second check runs whether or not the first one failed.
                var feeValue = listF.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Zlje"))?.SelfPay;//费用汇总暂列金额
                if (Math.Abs(ToDoubleOrZero(feeValue) - ToDoubleOrZero(Zdje)) > DoubleRange)
                {
                    // Uses a fixed CheckDesc literal instead of the inherited CheckDesc used by
                    // the first check.
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-暂列金检查",
                        CheckDesc = "暂列金一致性"
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    clause.TendValue = $"{ToDoubleOrZero(Zdje)}";
                    clause.StdValue = $"{ToDoubleOrZero(feeValue)}";
                    listResult.Add(clause);
                }
            }
            CheckResultData.Add("default", listResult);
        }


    }

}
