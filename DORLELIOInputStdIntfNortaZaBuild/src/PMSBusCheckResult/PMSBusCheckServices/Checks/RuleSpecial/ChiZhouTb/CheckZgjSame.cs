/*
 * For each unit, compares the FeeRow marked Unit_Tec with the XOther row marked UnitOther_Tec, and
 * records a CheckResultData where they differ by DoubleRange or more. A row is tied to a unit when
 * its Pid equals the unit's Id and its Mid equals the unit's Pid. InitData runs first, and results
 * are registered under "default" after the loop, even if there are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZgjSame : CheckBaseCode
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
                var Zgj = listF.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Tec"))?.SelfPay;//专业工程
                var OtherZgj = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Tec"))?.SelfPay;
                // The comparison is >=, so a difference equal to DoubleRange counts as a mismatch.
                if (Math.Abs(ToDoubleOrZero(Zgj) - ToDoubleOrZero(OtherZgj)) >= DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-专业工程暂估价对比",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue is the other-items value and StdValue the raw fee value, so a
                    // missing fee row appears as an empty string.
                    clause.TendValue = $"{ToDoubleOrZero(OtherZgj)}";
                    clause.StdValue = $"{Zgj}";
                    listResult.Add(clause);
                }
            }
            CheckResultData.Add("default", listResult);
        }


    }

}
