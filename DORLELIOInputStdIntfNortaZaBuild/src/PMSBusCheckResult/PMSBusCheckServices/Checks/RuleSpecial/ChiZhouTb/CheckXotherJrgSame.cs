using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckXotherJrgSame : CheckBaseCode
    {
        public override void DoCalu()
        {

            InitData();

            var checkres = new List<CheckResultData>();
            var xOtherList = SqliteDbHelper.DataListFromTable<XOther>().ToList();
            var xrgLimitedList = SqliteDbHelper.DataListFromTable<XRgLimited>().ToList();
            var bpSingleUnitList = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();

            foreach (var single in bpSingleUnitList)
            {
                // Find returns the first matching row or null. The null-conditional then gives a
                // null SelfPay. The Mark emptiness test runs before Equals, so rows with a null
                // Mark are passed over without throwing.
                var unitSumTotal = xrgLimitedList.Find(a => !string.IsNullOrEmpty(a.Mark)
                                                            && a.Pid == single.Id
                                                            && a.Mid == single.Pid
                                                            && a.Mark.Equals("Unit_Sum_Total"))?.SelfPay;

                var otherRgTotal = xOtherList.Find(a => !String.IsNullOrEmpty(a.Mark)
                                                        && a.Pid == single.Id
                                                        && a.Mid == single.Pid
                                                        && a.Mark.Equals("UnitOther_Jrg"))?.SelfPay;

                // A unit that lacks either row is still compared rather than skipped.
                if (Math.Abs(ToDoubleOrZero(otherRgTotal) - ToDoubleOrZero(unitSumTotal)) > DoubleRange)
                {
                    var itemCheck = new CheckResultData
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-其他项目材料计日工检查",
                        CheckDesc = CheckDesc,
                        Code = String.Empty,
                        Name = String.Empty,
                        TendValue = $"{ToDoubleOrZero(unitSumTotal)}",
                        StdValue = $"{otherRgTotal}"
                    };
                    checkres.Add(itemCheck);
                }
            }

            // One list is stored per run, and it is empty when every unit matches.
            CheckResultData.Add("default", checkres);
        }
    }
}
