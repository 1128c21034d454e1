/*
 * Checks each day-work row's arithmetic. For every single unit it takes the XRgLimited rows that
 * belong to that unit and have no Mark, multiplies UpperLimit by Amount, and compares the product
 * with SelfPay. A result is recorded whenever the two differ by more than DoubleRange. All results
 * go into one list, stored under the "default" key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;


namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckJrgCaculateUp : CheckBaseCode
    {
        public override void DoCalu()
        {
            // The base InitData call runs before any table is read and before CheckDesc or
            // DoubleRange is used.
            InitData();

            var checkres = new List<CheckResultData>();
            var xRgLimitedList = SqliteDbHelper.DataListFromTable<XRgLimited>().ToList();
            var bpSingleUnitList = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();

            foreach (var single in bpSingleUnitList)
            {
                // A row belongs to a unit when its Pid equals the unit's Id and its Mid equals the
                // unit's Pid. Marked rows, such as the Unit_Sum_Total row read by the other check,
                // are left out.
                var xRgLimitedByUnitList = xRgLimitedList.Where(a => a.Pid == single.Id
                                                                  && a.Mid == single.Pid
                                                                  && String.IsNullOrEmpty(a.Mark)).ToList();

                foreach (var xlimited in xRgLimitedByUnitList)
                {
                    var computedTotal = ToDoubleOrZero(xlimited.UpperLimit) * ToDoubleOrZero(xlimited.Amount);
                    // Example: UpperLimit 20 and Amount 3 give 60. A SelfPay of 58 differs by 2
                    // and is reported unless DoubleRange is at least 2.
                    if (Math.Abs(computedTotal - ToDoubleOrZero(xlimited.SelfPay)) > DoubleRange)
                    {
                        // TendValue holds the recomputed product and StdValue holds the stored
                        // SelfPay; Code and Name stay empty.
                        var itemCheck = new CheckResultData
                        {
                            CheckName = GetCheckName(single.Pid, single.Id) + "-计日工合价≠单价*数量",
                            CheckDesc = CheckDesc,
                            Code = String.Empty,
                            Name = String.Empty,
                            TendValue = $"{ToDoubleOrZero(computedTotal)}",
                            StdValue = $"{ToDoubleOrZero(xlimited.SelfPay)}"
                        };
                        checkres.Add(itemCheck);
                    }

                }
            }

            // The list is stored once after all units, so it is stored even when it is empty.
            CheckResultData.Add("default", checkres);
        }
    }
}
