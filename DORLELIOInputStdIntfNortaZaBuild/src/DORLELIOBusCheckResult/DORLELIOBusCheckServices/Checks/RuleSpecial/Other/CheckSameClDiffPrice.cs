/*
 * Reports OclRecord materials that share Code, Name, Unit and Source but carry different
 * UpperLimit values. DoCaluEx groups the rows by those four fields and keeps the groups with more
 * than one row. It re-selects each group's rows and compares every pair, appending a result for
 * each mismatched row. DoCalu stores the resulting list under the "default" key.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckResult.DORLELIOBusCheckServices.Checks.RuleSpecial.Other
{
    /// <summary>
    /// 一个设计文件内材料引用是否规范
    /// </summary>
    public class CheckSameClDiffPrice: CheckBaseCode
    {
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            var ocls = SqliteDbHelper?.DataListFromTable<OclRecord>()?.ToList();
            // The anonymous-type key compares all four fields by value, so rows that differ in any
            // one of them fall into separate groups.
            var materialGroups = from m in ocls
                     group m by new { m.Code, m.Name, m.Unit, m.Source } into grp
                     select new { key = grp.Key, Count = grp.Count() };
            var repeatedGroups = materialGroups?.Where(w => w.Count > 1)?.ToList();
            if (repeatedGroups != null)
            {
                foreach (var item in repeatedGroups)
                {
                    // Re-selects the group's rows from ocls with the same four-field match,
                    // keeping their table order for the pairwise scan.
                    var qds = ocls?.Where(m => m.Code.Equals(item.key.Code) && m.Name.Equals(item.key.Name) && m.Unit.Equals(item.key.Unit) && m.Source.Equals(item.key.Source))?.ToList();
                    if (qds != null)
                    {
                        // Each row q1 is compared with every later row, scanning from the end back
                        // to i+1. Example with prices 5, 5, 6: at i=0 row 2 is reported, then row
                        // 0. At i=1 row 2 is reported, then row 1. At i=2 there are no later rows.
                        // Row 2 is therefore listed twice, so one row can appear more than once in
                        // the output.
                        for (int i = 0; i < qds.Count; i++)
                        {
                            bool hasPriceDifference = false;
                            var q1 = qds[i];
                            for (int j = qds.Count -1; j > i; j--)
                            {
                                var q2 = qds[j];
                                if (Math.Abs(ToDoubleOrZero(q1.UpperLimit) - ToDoubleOrZero(q2.UpperLimit)) > 0)
                                {
                                    hasPriceDifference = true;
                                    var cl1 = new CheckResultData();
                                    cl1.CheckName = GetCheckName();
                                    cl1.CheckDesc = this.CheckDesc+ "(材料)";
                                    cl1.Code = q2.Code;
                                    // Name joins code, name, unit and source with backslashes, so
                                    // the whole four-field key shows in one field.
                                    cl1.Name = q2.Code + "\\" + q2.Name + "\\" + q2.Unit + "\\" + q2.Source;
                                    cl1.TendValue = DoubletoString(ToDoubleOrZero(q2.UpperLimit));
                                    lst.Add(cl1);
                                }
                            }
                            // q1 is reported once, after its later mismatches, and only if at
                            // least one later row differed from it.
                            if (hasPriceDifference)
                            {
                                var cl1 = new CheckResultData();
                                cl1.CheckName = GetCheckName();
                                cl1.CheckDesc = this.CheckDesc + "(材料)";
                                cl1.Code = q1.Code;
                                cl1.Name = q1.Code + "\\" + q1.Name + "\\" + q1.Unit + "\\" + q1.Source;
                                cl1.TendValue = DoubletoString(ToDoubleOrZero(q1.UpperLimit));
                                lst.Add(cl1);
                            }
                            hasPriceDifference = false;
                        }
                    }
                }
            }
        }
        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            this.InitData();
            this.DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
