using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// Sums the SelfPay of the fee rows marked Unit_WorkFeeBegin, Unit_MaterialFeeBegin and
    /// Unit_MachineFeeBegin, then compares that sum with the XRgLimited row marked Unit_Sum_Total.
    /// </summary>
    public class CheckJrgSumSame : CheckBaseCode
    {
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            InitData();//初始化数据
            var listResult = new List<CheckResultData>();
            var listOhter = SqliteDbHelper.DataListFromTable<XRgLimited>().ToList();//计日工数据
            var listF = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();//费用数据
            var listbpu = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();//单位数据
            foreach (var single in listbpu)
            {
                //费用子项
                var fees = listF.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && (a.Mark.Equals("Unit_WorkFeeBegin") || a.Mark.Equals("Unit_MaterialFeeBegin") || a.Mark.Equals("Unit_MachineFeeBegin"))).ToList();
                //计日工
                var Zgj = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Sum_Total"))?.SelfPay;
                // Find keeps only the first Unit_Sum_Total row, and a missing row leaves Zgj null.
                // Every matching fee row is added, so a repeated mark counts twice, and with no
                // rows the sum stays 0. For example, 120 + 80 + 50 = 250 against a total of 260
                // gives a difference of 10, which is reported when DoubleRange is below 10.
                double sum = 0;
                foreach (var fe in fees)
                {
                    sum += ToDoubleOrZero(fe.SelfPay);
                }
                // The test is strictly greater than, so a difference exactly equal to DoubleRange
                // is not reported.
                if (Math.Abs(ToDoubleOrZero(Zgj) - ToDoubleOrZero(sum)) > DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-计日工合价检查",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue holds the computed fee sum and StdValue the stored total; a null
                    // total is interpolated as an empty string.
                    clause.TendValue = $"{ToDoubleOrZero(sum)}";
                    clause.StdValue = $"{Zgj}";
                    listResult.Add(clause);
                }
            }
            // This runs once after the loop, so the key is registered even when no unit mismatched
            // and listResult is empty.
            CheckResultData.Add("default", listResult);
        }


    }
    /// <summary>
    /// For each unit, compares the FeeRow marked Unit_Jrg with the XOther row marked UnitOther_Jrg,
    /// using the first match of each found by Find.
    /// </summary>
    public class CheckJrgSame : CheckBaseCode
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
                var Zgj = listF.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Jrg"))?.SelfPay;//费用汇总计日工
                var OtherZgj = listOhter.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Jrg"))?.SelfPay;
                if (Math.Abs(ToDoubleOrZero(OtherZgj) - ToDoubleOrZero(Zgj)) > DoubleRange)
                {
                    var clause = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-计日工检查",
                        CheckDesc = CheckDesc
                    };
                    clause.Code = string.Empty;
                    clause.Name = string.Empty;
                    // TendValue is the fee-table amount and StdValue the other-items amount. The
                    // subtraction above takes them in the opposite order, which does not change
                    // the absolute difference.
                    clause.TendValue = $"{ToDoubleOrZero(Zgj)}";
                    clause.StdValue = $"{OtherZgj}";
                    listResult.Add(clause);
                }
            }
            CheckResultData.Add("default", listResult);
        }


    }
}
