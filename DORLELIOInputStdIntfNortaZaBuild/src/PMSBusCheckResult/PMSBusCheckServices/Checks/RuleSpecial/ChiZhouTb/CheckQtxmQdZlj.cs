/*
 * Checks each single unit's other-items provisional sum. SelfPay of the XOther row marked
 * UnitOther_Zdje is compared with the summed SelfPay of that unit's XOther rows marked
 * UnitOther_Cbh, UnitOther_Yzgc or UnitOther_OtherZdje. A difference of at least DoubleRange
 * yields a CheckResultData with the recorded total as TendValue and the computed sum as StdValue,
 * and the list is stored under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //其他项目清单暂列金额
    public class CheckQtxmQdZlj : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            var fees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                // Rows match the unit by Pid equal to its Id and Mid equal to its Pid. Rows with
                // any other Mark, including the UnitOther_Zdje total itself, stay out of the sum.
                var others = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>().Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid 
                && (a.Mark.Equals("UnitOther_Cbh") || a.Mark.Equals("UnitOther_Yzgc") || a.Mark.Equals("UnitOther_OtherZdje"))).ToList();
                var summary = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Zdje"))?.SelfPay;
                var total = 0d;
                foreach (var zelfTec in others)
                {
                    total += ToDoubleOrZero(zelfTec.SelfPay);
                }
                // Parts of 3000 and 2000 against a total of 5000 pass. A total of 4500 is reported
                // with StdValue 5000.
                if (Math.Abs(total - ToDoubleOrZero(summary)) >= DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-其他项目清单暂列金额计算",
                        CheckDesc = CheckDesc,
                    };
                    back.Code = string.Empty;
                    back.Name = string.Empty;
                    back.TendValue = $"{ToDoubleOrZero(summary)}";
                    back.StdValue = $"{total}";
                    list.Add(back);
                }
            }
            this.CheckResultData.Add("default", list);
        }
    }
}
