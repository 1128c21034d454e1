/*
 * Flags priced rows whose UpperLimit lies outside the range Upll to Upul, across three tables read
 * through SqliteDbHelper. DoCalu calls InitData and then DoCaluEx. DoCaluEx runs the OtecRecord,
 * BillDivisionItem and BillTechItem checks in that order, and each check appends to one shared
 * list. That list is then stored under the "default" key of CheckResultData. The three checks use
 * the same filter, bound test and result shape, and differ only in the row type they read.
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
    /// 清单价格是否上下浮动
    /// </summary>
    public class CheckQdUpDownJg: CheckBaseCode
    {
        /// <summary>
        /// The call order here sets the order of results: OtecRecord hits come first, then
        /// BillDivisionItem, then BillTechItem.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            this.DoOtecQd(lst);
            this.CheckUpDownXFbfx(lst);
            this.DoXtecQd(lst);
        }
        public void DoOtecQd(List<CheckResultData> lst)
        {
            List<OtecRecord> ptcs = SqliteDbHelper?.DataListFromTable<OtecRecord>()?.ToList();
            // Only rows with Type 8 and Coefficient 1 are checked. If SqliteDbHelper or the table
            // result is null, the null-conditional chain yields null and the Count test below is
            // false, so nothing is added. An empty table behaves the same way.
            List<OtecRecord> ouptcs = ptcs?.Where(a => a.Type == 8 && a.Coefficient == 1)?.ToList();
            if (ouptcs?.Count > 0)
            {
                foreach (var item in ouptcs)
                {
                    // A 0.000001 tolerance keeps rounding noise from being flagged. With Upll 10
                    // and Upul 20, an UpperLimit of 20.0000005 passes, while 20.01 or 9.5 is
                    // reported. A value exactly on either bound passes.
                    if (item.UpperLimit - item.Upul > 0.000001 || item.Upll - item.UpperLimit > 0.000001)
                    {
                        CheckResultData cl1 = new CheckResultData()
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = this.CheckDesc + "(材料)"
                        };
                        cl1.Code = item.Code;
                        cl1.Name = item.Name;
                        cl1.TendValue = item.UpperLimit.ToString();
                        // StdValue states the allowed range with both bounds, and TendValue holds
                        // the value that fell outside it.
                        cl1.StdValue = string.Format($"应在{item.Upll}和{item.Upul}之间");
                        lst.Add(cl1);
                    }
                }
            }
        }
        public void CheckUpDownXFbfx(List<CheckResultData> lst)
        {
            List<BillDivisionItem> ptcs = SqliteDbHelper?.DataListFromTable<BillDivisionItem>()?.ToList();
            List<BillDivisionItem> ouptcs = ptcs?.Where(a => a.Type == 8 && a.Coefficient == 1)?.ToList();
            if (ouptcs?.Count > 0)
            {
                foreach (var item in ouptcs)
                {
                    // Same filter and tolerance test as in DoOtecQd, applied here to
                    // BillDivisionItem rows.
                    if (item.UpperLimit - item.Upul > 0.000001 || item.Upll - item.UpperLimit > 0.000001)
                    {
                        CheckResultData cl1 = new CheckResultData()
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = this.CheckDesc + "(材料)"
                        };
                        cl1.Code = item.Code;
                        cl1.Name = item.Name;
                        cl1.TendValue = item.UpperLimit.ToString();
                        cl1.StdValue = string.Format($"应在{item.Upll}和{item.Upul}之间");
                        lst.Add(cl1);
                    }
                }
            }
        }
        public void DoXtecQd(List<CheckResultData> lst)
        {
            List<BillTechItem> ptcs = SqliteDbHelper?.DataListFromTable<BillTechItem>()?.ToList();
            List<BillTechItem> ouptcs = ptcs?.Where(a => a.Type == 8 && a.Coefficient == 1)?.ToList();
            if (ouptcs?.Count > 0)
            {
                foreach (var item in ouptcs)
                {
                    // Same filter and tolerance test again, applied here to BillTechItem rows.
                    if (item.UpperLimit - item.Upul > 0.000001 || item.Upll - item.UpperLimit > 0.000001)
                    {
                        CheckResultData cl1 = new CheckResultData()
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = this.CheckDesc + "(材料)"
                        };
                        cl1.Code = item.Code;
                        cl1.Name = item.Name;
                        cl1.TendValue = item.UpperLimit.ToString();
                        cl1.StdValue = string.Format($"应在{item.Upll}和{item.Upul}之间");
                        lst.Add(cl1);
                    }
                }
            }
        }
        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            this.InitData();
            this.DoCaluEx(lst);
            // Results are published under the "default" key only after all three checks have
            // appended to the list.
            CheckResultData.Add("default", lst);
        }
    }
}
