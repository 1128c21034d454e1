/*
 * Checks each single unit's rule-fee row (FeeRow marked Unit_RuleFee) against a base summed from
 * the unit's division and technical-measure items of Type 7 to 9. Two FeeRow sources are read. The
 * FixedFee rate from the SqliteZbQdDbHelper row sets a lower limit. The FixedFee rate from the
 * SqliteDbHelper row gives the expected amount. Both are compared with SelfPay of the
 * SqliteDbHelper row, and each mismatch becomes a CheckResultData stored under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //规费
    public class CheckGfFee : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            // Only FixedFee is taken from these rows, as the rate for the lower limit.
            var fees = SqliteZbQdDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.FeeRow>().ToList();
            var allFees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.FeeRow>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                double fee = 0;
                // An item belongs to a unit when its Pid equals the unit's Id and its Mid equals
                // the unit's Pid; the fee rows below are matched the same way.
                var unis = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BillDivisionItem>().Where(a => a.Type >= 7 && a.Type <= 9 && a.Pid == single.Id && a.Mid == single.Pid).ToList();
                var technoloys = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BillTechItem>().Where(a => a.Type >= 7 && a.Type <= 9 && a.Pid == single.Id && a.Mid == single.Pid).ToList();

                var all = allFees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_RuleFee"));
                var ruleQd = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_RuleFee"))?.FixedFee;
                foreach (var uni in unis)
                {
                    // The base adds SelfRegistrationFee and SelfProcedureFee of every matched item
                    // from both lists.
                    fee += ToDoubleOrZero(uni.SelfRegistrationFee) + ToDoubleOrZero(uni.SelfProcedureFee);
                }
                foreach (var uni in technoloys)
                {
                    fee += ToDoubleOrZero(uni.SelfRegistrationFee) + ToDoubleOrZero(uni.SelfProcedureFee);
                }
                // FixedFee acts as a percentage. A base of 200000 at a rate of 3.5 gives min =
                // 7000.
                var min = ToDoubleOrZero(ruleQd) * fee / 100;
                // Only a shortfall is reported. With min 7000 and SelfPay 6990 the difference is
                // 10, flagged when the rounded DoubleRange is 10 or less. A SelfPay above min
                // gives a negative difference and no result.
                if (Math.Round(Convert.ToDecimal(min), DoubleDecimal) - Math.Round(Convert.ToDecimal(ToDoubleOrZero(all?.SelfPay)), DoubleDecimal) >= Math.Round(Convert.ToDecimal(DoubleRange), DoubleDecimal))
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-规费下限",
                        CheckDesc = CheckDesc,
                    };
                    back.Code = string.Empty;
                    back.Name = string.Empty;
                    back.TendValue = $"{ToDoubleOrZero(all?.SelfPay)}";
                    back.StdValue = $"{min}";
                    list.Add(back);
                }
                // Here the rate comes from the same row as SelfPay. A difference of at least
                // DoubleRange in either direction is reported, with no rounding.
                var expectedFee = ToDoubleOrZero(all?.FixedFee) * fee / 100;
                if (Math.Abs(expectedFee - ToDoubleOrZero(all?.SelfPay)) >= DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-规费计算",
                        CheckDesc = CheckDesc,
                    };
                    back.Code = string.Empty;
                    back.Name = string.Empty;
                    back.TendValue = $"{ToDoubleOrZero(all?.SelfPay)}";
                    back.StdValue = $"{expectedFee}";
                    list.Add(back);
                }
            }
            this.CheckResultData.Add("default", list);
        }
    }
}
