/*
 * Checks each single unit's organisation-measure fee. SelfPay is summed over the unit's XOrg rows
 * carrying one of seven Marks and compared with SelfPay of the FeeRow marked Unit_Organize. A
 * difference greater than DoubleRange yields a CheckResultData naming the unit, with the recorded
 * summary as TendValue and the sum as StdValue. All results are stored under "default" after every
 * unit is processed.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //组织措施
    public class CheckZzcsCaculate : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            var fees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.FeeRow>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                // Only the seven listed Marks enter the total. An XOrg row of the same unit with
                // any other Mark is ignored, so a new organisation-measure item type has to be
                // added to this list to be counted.
                var orgs = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOrg>().Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && (a.Mark.Equals("UnitOrg_Environment") || a.Mark.Equals("UnitOrg_Environment_1") || a.Mark.Equals("UnitOrg_Winter") || a.Mark.Equals("UnitOrg_TwiceTruck") || a.Mark.Equals("UnitOrg_Ahead") || a.Mark.Equals("UnitOrg_Other") || a.Mark.Equals("UnitOrg_Bike"))).ToList();
                var summary = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("Unit_Organize"))?.SelfPay;
                var total = 0d;
                foreach (var zelfTec in orgs)
                {
                    total += ToDoubleOrZero(zelfTec.SelfPay);
                }
                // Strict comparison: a difference exactly equal to DoubleRange is not reported.
                if (Math.Abs(total - ToDoubleOrZero(summary)) > DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-施工组织措施项目费",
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
