/*
 * For each unit, checks that the XOther row marked UnitOther_Zygczgj equals the total SelfPay of
 * that unit's XUnitLimited rows. A CheckResultData is added for each unit whose difference reaches
 * DoubleRange. The list is registered under "default" after all units are processed, even when it
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckSpecialtyEstimateSum : CheckBaseCode
    {
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            InitData();//初始化数据
            var listResult = new List<CheckResultData>();
            var listOhter = SqliteDbHelper.DataListFromTable<XOther>().ToList();//其他项目数据
            var listglxm = SqliteDbHelper.DataListFromTable<XUnitLimited>().ToList();//专业工程暂估价费用汇总
            var listbpu = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();//单位数据
            foreach (var single in listbpu)
            {
                //专业工程暂估价
                var feeValue = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Zygczgj"))?.SelfPay;//其他项目专业工程暂估价
                // XUnitLimited rows are matched on Pid and Mid only, with no Mark filter, so every
                // row of the unit counts toward the sum.
                var listWork = listglxm.Where(a => a.Pid == single.Id && a.Mid == single.Pid).ToList();
                // The sum stays zero when the unit has no such rows. For example, rows of 40 and
                // 60 sum to 100, and a stored value of 100 produces no result.
                double SumPrice = 0;
                foreach (var value in listWork)
                {
                    SumPrice += ToDoubleOrZero(value.SelfPay);
                }
                // Because the test uses >=, a difference exactly equal to DoubleRange is reported.
                if (Math.Abs(SumPrice - ToDoubleOrZero(feeValue)) >= DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-其他项目清单专业工程暂估价计算错误",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue shows the stored other-items value and StdValue the computed sum.
                    clause.TendValue = $"{ToDoubleOrZero(feeValue)}";
                    clause.StdValue = $"{SumPrice}";
                    listResult.Add(clause);
                }
            }
            CheckResultData.Add("default", listResult);
        }


    }

}
