/*
 * Checks, for each single unit, that the professional-works provisional estimate in the
 * other-items table agrees with the fee summary. It compares SelfPay of the XOther row marked
 * UnitOther_Zygczgj with SelfPay of the FeeRow marked Unit_Zygczgj. A mismatch yields a
 * CheckResultData, and the list is stored under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //专业工程暂估价对比检查
    public class CheckXfeeZygczgj : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            var fees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.FeeRow>().ToList();
            var others = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                var fifty = others.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Zygczgj"))?.SelfPay;

                var zero = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Zygczgj"))?.SelfPay;
                // With 8000 in the other-items row and 7990 in the fee row, the difference of 10
                // is reported when DoubleRange is below 10. The other-items value goes to
                // TendValue and the fee value to StdValue.
                if (Math.Abs(ToDoubleOrZero(fifty) - ToDoubleOrZero(zero)) > DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-专业工程暂估价",
                        CheckDesc = CheckDesc,
                    };
                    back.Code = string.Empty;
                    back.Name = string.Empty;
                    back.TendValue = $"{ToDoubleOrZero(fifty)}";
                    back.StdValue = $"{ToDoubleOrZero(zero)}";
                    list.Add(back);
                }
            }
            this.CheckResultData.Add("default", list);
        }
    }
}
