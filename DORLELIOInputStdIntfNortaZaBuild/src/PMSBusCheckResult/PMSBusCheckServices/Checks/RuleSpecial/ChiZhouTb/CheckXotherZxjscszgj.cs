/*
 * Checks each single unit's special technical-measure estimate. SelfPay is summed over the unit's
 * XTecLimited rows and compared with SelfPay of the XOther row marked UnitOther_Tec. A difference
 * of at least DoubleRange yields a CheckResultData, with the recorded summary as TendValue and the
 * sum as StdValue. Results go under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    //其他项目专项技术措施暂估价
    public class CheckXotherZxjscszgj : CheckBaseCode
    {
        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            var fees = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>().ToList();
            var singles = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.BpSingleUnit>().ToList();
            foreach (var single in singles)
            {
                // No specific Mark is required here: every XTecLimited row of the unit with a
                // non-empty Mark is summed.
                var orgs = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XTecLimited>().Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid).ToList();
                var summary = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Equals("UnitOther_Tec"))?.SelfPay;
                var total = 0d;
                foreach (var zelfTec in orgs)
                {
                    total += ToDoubleOrZero(zelfTec.SelfPay);
                }
                // A difference equal to DoubleRange is reported, since the test uses >=.
                if (Math.Abs(total - ToDoubleOrZero(summary)) >= DoubleRange)
                {
                    CheckResultData back = new CheckResultData()
                    {
                        CheckName = $"{GetCheckName(single.Pid, single.Id)}-其他项目专项技术措施暂估价",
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
