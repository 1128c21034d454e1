/*
 * For each unit, checks that the XOther row marked UnitOther_Zgj equals the sum of the XOther rows
 * marked UnitOther_Zygczgj and UnitOther_Tec. Only the XOther table and the unit table are read. A
 * CheckResultData is recorded for each unit whose difference reaches DoubleRange, and all results
 * go under "default" after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckSpecialtyEstimate : CheckBaseCode
    {
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            InitData();//初始化数据
            var listResult = new List<CheckResultData>();
            var listOhter = SqliteDbHelper.DataListFromTable<XOther>().ToList();//其他项目数据
            var listbpu = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();//单位数据
            foreach (var single in listbpu)
            {
                //暂估价
                var feeValue = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Zgj"))?.SelfPay;//其他项目暂估价
                // Unlike Find, Where keeps every matching row, so repeated marks are all added to
                // the sum.
                var listZgj = listOhter.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && (a.Mark.Equals("UnitOther_Zygczgj") || a.Mark.Equals("UnitOther_Tec"))).ToList();
              
                // With no matching rows the sum stays 0. For example, 300 + 200 = 500 against a
                // stored 480 gives a difference of 20.
                double SumPrice = 0;
                foreach (var value in listZgj)
                {
                    SumPrice += ToDoubleOrZero(value.SelfPay);
                }
                // The test uses >=, so a difference exactly equal to DoubleRange is reported,
                // unlike the checks that use >.
                if (Math.Abs(SumPrice - ToDoubleOrZero(feeValue)) >= DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-其他项目暂估价计算错误",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue shows the stored UnitOther_Zgj value and StdValue the computed
                    // sum.
                    clause.TendValue = $"{ToDoubleOrZero(feeValue)}";
                    clause.StdValue = $"{SumPrice}";
                    listResult.Add(clause);
                }
            }
            CheckResultData.Add("default", listResult);
        }


    }

}
