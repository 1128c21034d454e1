/*
 * Checks each single unit's technical-measure fee. SelfPay is summed over the unit's BillTechItem
 * rows of Type 7 to 9 and compared with SelfPay of the FeeRow marked Unit_Technology. A unit whose
 * values differ by more than DoubleRange yields a CheckResultData naming the unit. The recorded
 * summary is the TendValue and the item sum the StdValue, and all results go under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //施工技术措施项目费
    public class CheckSgJscsCaculate : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            var fees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.FeeRow>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                // Only Type 7 to 9 items of the unit count, matched by Pid equal to the unit's Id
                // and Mid equal to the unit's Pid.
                var technoloys = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BillTechItem>().Where(a => a.Pid == single.Id && a.Mid == single.Pid && a.Type >= 7 && a.Type <= 9).ToList();
                var summary = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Technology"))?.SelfPay;
                var total = 0d;
                foreach (var zelfTec in technoloys)
                {
                    total += ToDoubleOrZero(zelfTec.SelfPay);
                }
                // The comparison is strictly greater-than, so a difference exactly equal to
                // DoubleRange passes. A unit with no summary row and no items compares the two
                // converted nulls.
                if (Math.Abs(total - ToDoubleOrZero(summary)) > DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-施工技术措施项目费合价",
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
