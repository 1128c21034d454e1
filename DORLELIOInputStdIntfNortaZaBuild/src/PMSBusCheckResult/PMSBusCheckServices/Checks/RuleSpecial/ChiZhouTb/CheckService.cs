/*
 * Runs a set of cost-consistency checks on bid data held in SQLite tables. Each check is a class
 * whose DoCalu reads the tables, walks every BpSingleUnit row and records a CheckResultData entry
 * wherever a stated figure differs from a figure rebuilt from detail rows by more than a
 * tolerance. A row belongs to a unit when its Pid equals the unit's Id and its Mid equals the
 * unit's Pid. The nested classes each derive from CheckBaseCode on their own, so they share
 * nothing with the outer CheckService except what the base class gives. Each DoCalu calls InitData
 * before reading any table and hands its list to CheckResultData under the key "default" once,
 * after all units are done.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 总承包服务费对比
    /// </summary>
    public class CheckService : CheckBaseCode
    {
        /// <summary>
        /// Compares, for each unit, the SelfPay of its XOther row marked UnitOther_ServerFee with
        /// the sum of SelfPay over its XServerFee rows whose ItemIndex is 1. For example, fee rows
        /// of 300 and 200 sum to 500, and a stated 480 is reported when the gap of 20 exceeds
        /// DoubleRange.
        /// </summary>
        public override void DoCalu()
        {
            // InitData is called before any table is read or any base-class helper below is used,
            // so that setup comes first.
            InitData();
            List<CheckResultData> list = new List<CheckResultData>();
            // All three tables are read once, before the loop, and are then filtered in memory for
            // each unit.
            List<XOther> xfees = SqliteDbHelper.DataListFromTable<XOther>().ToList();
            List<XServerFee> xServerFee = SqliteDbHelper.DataListFromTable<XServerFee>().ToList();
            List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
            // Each unit is checked on its own, and a mismatch adds one entry naming that unit
            // through GetCheckName.
            foreach (BpSingleUnit sigle in listB)
            {
                // Only rows with ItemIndex 1 count toward the sum. Every matching row is added,
                // including duplicates.
                List<XServerFee> xfees2 =
                    xServerFee.Where(
                        a =>
                            a.Pid == sigle.Id   
                            && a.Mid == sigle.Pid && a.ItemIndex == 1).ToList();
                // Find returns the first matching row only. When nothing matches, the
                // null-conditional gives null instead of throwing. The IsNullOrEmpty test runs
                // before Equals, so a row with a null Mark is skipped and does not throw.
                double? otherV =
                    xfees.Find(
                        a =>
                            !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid &&
                            a.Mark.Equals("UnitOther_ServerFee"))?.SelfPay;

                // Starts at 0, so a unit with no ItemIndex 1 rows is compared against a sum of 0.
                double v = 0;

                foreach (XServerFee fee in xfees2)
                {
                    v += ToDoubleOrZero(fee.SelfPay);
                }

                // The test is strictly greater than DoubleRange, so a gap exactly equal to the
                // tolerance is not reported.
                if (Math.Abs(ToDoubleOrZero(otherV) - ToDoubleOrZero(v)) > DoubleRange)
                {
                    // TendValue holds the stated XOther figure and StdValue holds the sum rebuilt
                    // from the XServerFee rows.
                    list.Add(new CheckResultData()
                    {
                        CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-总承包服务费对比",
                        CheckDesc = CheckDesc,
                        Code = string.Empty,
                        Name = string.Empty,
                        TendValue = $"{ToDoubleOrZero(otherV)}",
                        StdValue = $"{ToDoubleOrZero(v)}"
                    });
                }
            }
            // One list covers every unit and is added once, after the loop, even when it is empty.
            CheckResultData.Add("default", list);
        }

        /// <summary>
        /// The constructor does no work, and all data is loaded inside DoCalu.
        /// </summary>
        public CheckService()
        {
        }

        /// <summary>
        /// 其他项目清单计价合计
        /// </summary>
        public class CheckXOtherQdSum : CheckBaseCode
        {
            /// <summary>
            /// Checks that the Unit_Other fee row of each unit equals the sum of its XOther rows
            /// marked UnitOther_Zdje, UnitOther_Zgj, UnitOther_Jrg and UnitOther_ServerFee. For
            /// example, rows of 100, 50, 20 and 30 sum to 200, and a Unit_Other of 210 is reported
            /// when 10 exceeds DoubleRange.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                // The stated total comes from FeeRow, while its parts come from the separate
                // XOther table.
                List<FeeRow> xfees = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
                List<XOther> xothers = SqliteDbHelper.DataListFromTable<XOther>().ToList();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // Only the first Unit_Other row is used. A unit without one yields null here.
                    double? f =
                        xfees.Find(
                            a =>
                                !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Mark.Equals("Unit_Other"))
                            ?.SelfPay;
                    // XOther rows with any other mark, or with an empty mark, are left out of the
                    // sum.
                    List<XOther> otherxfees =
                        xothers.Where(
                            a =>
                                !string.IsNullOrEmpty(a.Mark)
                                && a.Pid == sigle.Id
                                && a.Mid == sigle.Pid
                                && (
                                    a.Mark.Equals("UnitOther_Zdje")
                                    || a.Mark.Equals("UnitOther_Zgj")
                                    || a.Mark.Equals("UnitOther_Jrg")
                                    || a.Mark.Equals("UnitOther_ServerFee"))).ToList();
                    double v = 0;
                    foreach (XOther fee in otherxfees)
                    {
                        v += ToDoubleOrZero(fee.SelfPay);
                    }

                    // The rebuilt sum comes first here, but Math.Abs makes the order of the two
                    // operands irrelevant.
                    if (Math.Abs(v - ToDoubleOrZero(f)) > DoubleRange)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-其他项目清单计价合计",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(f)}",
                            StdValue = $"{v}"
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 税金
        /// </summary>
        public class CheckTax : CheckBaseCode
        {
            /// <summary>
            /// Runs two tests per unit. It compares the tax rate (FixedFee of the Unit_Tax row)
            /// between the main store and the store read through SqliteZbQdDbHelper, and it checks
            /// that the stated tax equals the rate applied to the unit's fee base.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                // utfs comes from the main store and tfs from the second store. Both are read once
                // for all units.
                List<FeeRow> utfs = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
                // This is the only table in the class read from the second store. Its rows are
                // matched to units by the same Pid and Mid as the main store's rows.
                List<FeeRow> tfs = SqliteZbQdDbHelper.DataListFromTable<FeeRow>().ToList();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // xfee is the main store's Unit_Tax row and may be null when the unit has
                    // none.
                    FeeRow xfee =
                        utfs.Find(
                            a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Mark.Equals("Unit_Tax"));
                    // tfee is the same Unit_Tax lookup run against the second store.
                    FeeRow tfee =
                        tfs.Find(
                            a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Mark.Equals("Unit_Tax"));               

                    // The rate test uses a fixed tolerance of 0.000001, not DoubleRange. Its entry
                    // carries its own description, not CheckDesc, and lists the main store's rate
                    // as TendValue.
                    if (Math.Abs(ToDoubleOrZero(tfee?.FixedFee) - ToDoubleOrZero(xfee?.FixedFee)) > 0.000001)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-税金",
                            CheckDesc = "税金费率不一致",
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xfee?.FixedFee)}",
                            StdValue = $"{ToDoubleOrZero(tfee?.FixedFee)}"
                        });
                    }

                    // The tax base sums the section total, measure, other and rule-fee rows. The
                    // Unit_Tax row is not in the base, so the tax is not applied to itself.
                    List<FeeRow> lbxfee =
                        utfs.Where(
                            a =>
                                !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid &&(
                                 a.Mark.Equals("Unit_Section_Total")
                                    || a.Mark.Equals("Unit_Measuer")
                                    || a.Mark.Equals("Unit_Other")
                                        || a.Mark.Equals("Unit_RuleFee"))).ToList();
                    double v = 0;
                    foreach (FeeRow fee in lbxfee)
                    {
                        v += ToDoubleOrZero(fee.SelfPay);
                    }
                    // Tax is recomputed as rate percent times the base. For example, FixedFee = 9 and v =
                    // 1000 give 90. When no Unit_Tax row exists, xfee?.FixedFee is null, so the lifted
                    // arithmetic makes xv null and not zero.
                    double? xv = xfee?.FixedFee * v / 100;
                    // Both sides are rounded to DoubleDecimal places as decimals before they are
                    // compared, so binary noise in the double sum cannot raise a report. The test
                    // is ">=" here, where the other checks use ">". For example, with FixedFee = 9 and a
                    // base of 1000, xv is 90, and a stated tax of 90.004 rounded to two places
                    // passes.
                    if (Math.Abs(Math.Round(Convert.ToDecimal(ToDoubleOrZero(xfee?.SelfPay)), DoubleDecimal) -
                                     Math.Round(Convert.ToDecimal(ToDoubleOrZero(xv)), DoubleDecimal)) >= Convert.ToDecimal(DoubleRange))
                    {
                        // StdValue interpolates the nullable xv directly. When the unit has no
                        // Unit_Tax row, xv is null and the string becomes empty, not "0".
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-税金",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xfee?.SelfPay)}",
                            StdValue = $"{xv}"
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 单位工程造价
        /// </summary>
        public class CheckUnitSum : CheckBaseCode
        {
            /// <summary>
            /// Checks that the Unit_Total row equals the section, measure, tax, other and rule-fee
            /// rows added together, less the Unit_GLF_JG row. For example, 1000 + 200 + 100 + 50 +
            /// 30 = 1380, and subtracting 80 gives 1300, which is then compared with the stated
            /// total.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<FeeRow> xfees = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // xfee is the stated total. Only the first Unit_Total row of the unit is used.
                    FeeRow xfee =
                        xfees.Find(
                            a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Mark.Equals("Unit_Total"));
                    // Unlike the tax base in CheckTax, this sum includes the Unit_Tax row.
                    List<FeeRow> xfees2 =
                        xfees.Where(
                            a =>
                                !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid && (
                                    a.Mark.Equals("Unit_Section_Total")
                                    || a.Mark.Equals("Unit_Measuer")
                                        ||a.Mark.Equals("Unit_Tax")
                                    || a.Mark.Equals("Unit_Other")
                                        || a.Mark.Equals("Unit_RuleFee"))).ToList();
                    // zgv is the amount taken off the sum. Only the first Unit_GLF_JG row is used,
                    // and a missing row leaves it null.
                    double? zgv =
                        xfees.Find(
                            a =>
                                !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid &&a.Mark.Equals("Unit_GLF_JG"))?.SelfPay;
                    double v = 0;
                    foreach (FeeRow fee in xfees2)
                    {
                        v += ToDoubleOrZero(fee.SelfPay);
                    }
                    // The subtraction happens after every part has been added, so the deducted
                    // amount comes off the combined sum.
                    v -= ToDoubleOrZero(zgv);

                    // The stated total is compared with the derived sum, and a gap beyond
                    // DoubleRange adds an entry.
                    if (Math.Abs(ToDoubleOrZero(xfee?.SelfPay) - ToDoubleOrZero(v)) > DoubleRange)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-工程造价",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xfee?.SelfPay)}",
                            StdValue = $"{v}"
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 计日工综合单价
        /// </summary>
        public class CheckJrgUpSp : CheckBaseCode
        {
            /// <summary>
            /// Reports each XRgLimited row of a unit whose UpperLimit or SelfPay is negative. One
            /// row can add up to two entries, one for each value.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // The table is read again for every unit and then filtered. If the read
                    // returns null, the null-conditional makes the whole list null and the loop is
                    // skipped.
                    List<XRgLimited> xRgLimiteds =
                        SqliteDbHelper.DataListFromTable<XRgLimited>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    if (xRgLimiteds != null)
                        foreach (XRgLimited xRgLimited in xRgLimiteds)
                        {
                            // The comparison is lifted on a nullable double, so a null UpperLimit
                            // compares as false and is never reported. A value of exactly 0 passes
                            // as well.
                            double? up = xRgLimited.UpperLimit;
                            double d = 0;
                            if (up < d)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-计日工单价",
                                    CheckDesc = CheckDesc,
                                    Code = string.Empty,
                                    Name = string.Empty,
                                    TendValue = $"{ToDoubleOrZero(xRgLimited.UpperLimit)}",
                                    StdValue = string.Empty
                                });
                            }
                            // up is reused for the second value, and the same null and zero rules
                            // apply to SelfPay.
                            up = xRgLimited.SelfPay;
                            if (up < d)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-计日工合价",
                                    CheckDesc = CheckDesc,
                                    Code = string.Empty,
                                    Name = string.Empty,
                                    TendValue = $"{ToDoubleOrZero(xRgLimited.SelfPay)}",
                                    StdValue = string.Empty
                                });
                            }
                        }
                }
                CheckResultData.Add("default", list);
            }
        }


        /// <summary>
        /// 暂估材料(比较标底与招标一致性)
        /// </summary>
        public class CheckZgjClItem : CheckBaseCode
        {
            /// <summary>
            /// Compares the estimated-material rows of each unit between the main store (bd) and
            /// the second store (zb) in both directions. It reports items missing from bd, items
            /// whose UpperLimit differs and items that appear only in bd.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // bd comes from the main store through SqliteDbHelper and is read again for
                    // every unit.
                    List<XClLimited> bd =
                        SqliteDbHelper.DataListFromTable<XClLimited>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    // zb comes from SqliteZbQdDbHelper. If either read returns null, the matching
                    // pass below is skipped.
                    List<XClLimited> zb =
                        SqliteZbQdDbHelper.DataListFromTable<XClLimited>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();

                    if (zb != null)
                    {
                        // First pass: each zb row is looked up in bd.
                        foreach (XClLimited zbxClLimited in zb)
                        {
                            // Rows match on a key built from ItemIndex, Code, Name, Warning and
                            // Unit joined into one string. For example, ItemIndex 1, Code "C01",
                            // Name "N", Warning "W" and Unit "t" give "1C01NWt". When bd is null,
                            // tbxCl is null and the row counts as missing.
                            XClLimited tbxCl =
                                bd?.Find(
                                    a =>
                                        $"{a.ItemIndex}{a.Code}{a.Name}{a.Warning}{a.Unit}".Equals($"{zbxClLimited.ItemIndex}{zbxClLimited.Code}{zbxClLimited.Name}{zbxClLimited.Warning}{zbxClLimited.Unit}"));
                            // A zb row with no matching key in bd is reported as missing, with its
                            // Code and Name. No TendValue or StdValue is set.
                            if (tbxCl == null)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-暂估材料比招标少项",
                                    CheckDesc = "暂估材料比招标少项",
                                    Code = zbxClLimited.Code,
                                    Name = zbxClLimited.Name
                                });
                            }
                            else if (Math.Abs(ToDoubleOrZero(zbxClLimited.UpperLimit) - ToDoubleOrZero(tbxCl.UpperLimit)) > 0.00001)
                            {
                                // This branch is reached only when the keys match but the two
                                // UpperLimit values differ by more than 0.00001. UpperLimit is the
                                // only value field compared.
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-暂估材料单价被修改",
                                    CheckDesc = "暂估材料单价被修改",
                                    Code = zbxClLimited.Code,
                                    Name = zbxClLimited.Name
                                });
                            }
                        }
                    }
                    // Second pass: bd rows with no key in zb are reported as extra. Rows found in
                    // both directions are not reported again, and the price check runs only in the
                    // first pass.
                    if (bd != null)
                    {
                        foreach (XClLimited tbxCl in bd)
                        {
                            XClLimited zbxClLimited =
                                zb?.Find(
                                    a =>
                                        $"{a.ItemIndex}{a.Code}{a.Name}{a.Warning}{a.Unit}".Equals($"{tbxCl.ItemIndex}{tbxCl.Code}{tbxCl.Name}{tbxCl.Warning}{tbxCl.Unit}"));
                            if (zbxClLimited == null)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-暂估材料比招标多项",
                                    CheckDesc = "暂估材料比招标多项",
                                    Code = tbxCl.Code,
                                    Name = tbxCl.Name
                                });
                            }
                        }
                    }
                }
                CheckResultData.Add("default", list);
            }
        }


        /// <summary>
        /// 暂估材料 A/SP
        /// </summary>
        public class CheckZgjCl : CheckBaseCode
        {
            /// <summary>
            /// Reports each XClLimited row of a unit in the main store whose SelfPay or Amount is
            /// negative. Null and zero values are not reported.
            /// </summary>
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    List<XClLimited> xClLimiteds =
                        SqliteDbHelper.DataListFromTable<XClLimited>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    if (xClLimiteds != null)
                        foreach (XClLimited xClLimited in xClLimiteds)
                        {
                            // A null SelfPay makes the lifted comparison false, so it produces no
                            // entry.
                            double? up = xClLimited.SelfPay;
                            double d = 0;
                            if (up < d)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-暂估材料合价",
                                    CheckDesc = CheckDesc,
                                    Code = string.Empty,
                                    Name = string.Empty,
                                    TendValue = $"{ToDoubleOrZero(xClLimited.SelfPay)}",
                                    StdValue = string.Empty
                                });
                            }

                            // The same variable is reused for Amount, with the same null and zero
                            // rules.
                            up = xClLimited.Amount;
                            if (up < d)
                            {
                                list.Add(new CheckResultData()
                                {
                                    CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-暂估材料数量",
                                    CheckDesc = CheckDesc,
                                    Code = string.Empty,
                                    Name = string.Empty,
                                    TendValue = $"{ToDoubleOrZero(xClLimited.Amount)}",
                                    StdValue = string.Empty
                                });
                            }
                        }
                }
                CheckResultData.Add("default", list);
            }
        }


        /// <summary>
        /// 分部分项人工费+机械费
        /// </summary>
        public class CheckFbfxWorkFee : CheckBaseCode
        {
            /// <summary>
            /// The stated labour plus machinery fee is compared with the Srg + Sjx sum of the section
            /// detail rows.
            /// </summary>
            public override void DoCalu()
            {
                // InitData is called before the tables are read.
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // Only detail rows with Type 8 are summed, and the table is read again for
                    // every unit.
                    List<BillDivisionItem> xFbfxes =
                        SqliteDbHelper.DataListFromTable<BillDivisionItem>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Type == 8)
                            .ToList();
                    // Rows with an empty Mark are dropped here, which lets the Find below call
                    // Mark.Equals without a null check.
                    List<FeeRow> xfees =
                        SqliteDbHelper.DataListFromTable<FeeRow>()
                            ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    FeeRow xFee = xfees?.Find(a => a.Mark.Equals("Unit_Section_WorkFee"));
                    double v = 0;
                    if (xFbfxes != null)
                        foreach (BillDivisionItem xf in xFbfxes)
                        {
                            // Both fee columns of each Type 8 row go into one running sum. For
                            // example, 120 and 30 on one row add 150.
                            v += ToDoubleOrZero(xf.SelfRegistrationFee);
                            v += ToDoubleOrZero(xf.SelfProcedureFee);
                        }
                    // The gap must exceed DoubleRange to be reported.
                    if (Math.Abs(v - ToDoubleOrZero(xFee?.SelfPay)) > DoubleRange)
                    {
                        // StdValue is written with the invariant culture, so the decimal separator
                        // is always ".", while TendValue is interpolated with the current culture.
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-分部分项工程费人工费 + 机械费",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xFee?.SelfPay)}",
                            StdValue = v.ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 分部分项合计
        /// </summary>
        public class CheckFbfxSum : CheckBaseCode
        {
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // The Type test is inclusive, so rows of Type 7, 8 and 9 are all summed.
                    // CheckFbfxWorkFee counts Type 8 only.
                    List<BillDivisionItem> xFbfxes =
                        SqliteDbHelper.DataListFromTable<BillDivisionItem>()
                            ?.Where(
                                a =>
                                    a.Pid == sigle.Id && a.Mid == sigle.Pid
                                    && (a.Type >= 7 && a.Type <= 9)).ToList();
                    List<FeeRow> xfees =
                        SqliteDbHelper.DataListFromTable<FeeRow>()
                            ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    // The stated figure is the first Unit_Section_Total row of the unit.
                    FeeRow xFee = xfees?.Find(a => a.Mark.Equals("Unit_Section_Total"));

                    double v = 0;
                    if (xFbfxes != null)
                        foreach (BillDivisionItem xf in xFbfxes)
                        {
                            // Each row adds its SelfPay to v, so rows of the three types are
                            // counted alike.
                            v += ToDoubleOrZero(xf.SelfPay);
                        }
                    // The summed detail rows are compared with the stated section total, with
                    // DoubleRange as the tolerance.
                    if (Math.Abs(v - ToDoubleOrZero(xFee?.SelfPay)) > DoubleRange)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-分部分项工程费合计",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xFee?.SelfPay)}",
                            StdValue = v.ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 施工技术措施项目人工费 + 机械费
        /// </summary>
        public class CheckTecWorkFee : CheckBaseCode
        {
            /// <summary>
            /// The Srg + Sjx sum of the technical measure rows is compared with the stated fee row.
            /// </summary>
            public override void DoCalu()
            {
                // InitData is called before the technical-measure tables are read.
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // Only BillTechItem rows of Type 8 take part, filtered per unit from a fresh
                    // read of the table.
                    List<BillTechItem> xFbfxes =
                        SqliteDbHelper.DataListFromTable<BillTechItem>()
                            ?.Where(a => a.Pid == sigle.Id && a.Mid == sigle.Pid && a.Type == 8)
                            .ToList();
                    List<FeeRow> xfees =
                        SqliteDbHelper.DataListFromTable<FeeRow>()
                            ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    // The stated fee is the first Unit_Tec_WorkFee row. It may be null when the
                    // unit has none.
                    FeeRow xFee = xfees?.Find(a => a.Mark.Equals("Unit_Tec_WorkFee"));
                    double v = 0;
                    if (xFbfxes != null)
                        foreach (BillTechItem xf in xFbfxes)
                        {
                            // Both fee columns are added per row, in the same way as
                            // CheckFbfxWorkFee does for section rows.
                            v += ToDoubleOrZero(xf.SelfRegistrationFee);
                            v += ToDoubleOrZero(xf.SelfProcedureFee);
                        }
                    // The labour-plus-machinery sum is compared with the stated technical-measure
                    // fee, and a gap beyond DoubleRange is reported.
                    if (Math.Abs(v - ToDoubleOrZero(xFee?.SelfPay)) > DoubleRange)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-施工技术措施项目人工费 + 机械费",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xFee?.SelfPay)}",
                            StdValue = v.ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                CheckResultData.Add("default", list);
            }
        }

        /// <summary>
        /// 施工技术措施项目费合计
        /// </summary>
        public class CheckTecSum : CheckBaseCode
        {
            public override void DoCalu()
            {
                InitData();
                List<CheckResultData> list = new List<CheckResultData>();
                List<BpSingleUnit> listB = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
                foreach (BpSingleUnit sigle in listB)
                {
                    // The sum covers Type 8 rows only, unlike CheckFbfxSum, which takes Types 7 to
                    // 9.
                    List<BillTechItem> xFbfxes =
                        SqliteDbHelper.DataListFromTable<BillTechItem>()
                            ?.Where(
                                a =>
                                    a.Pid == sigle.Id && a.Mid == sigle.Pid 
                                    && a.Type == 8).ToList();
                    List<FeeRow> xfees =
                        SqliteDbHelper.DataListFromTable<FeeRow>()
                            ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == sigle.Id && a.Mid == sigle.Pid)
                            .ToList();
                    // The stated figure is the first Unit_Technology row of the unit.
                    FeeRow xFee = xfees?.Find(a => a.Mark.Equals("Unit_Technology"));

                    double v = 0;
                    if (xFbfxes != null)
                        foreach (BillTechItem xf in xFbfxes)
                        {
                            // Each Type 8 technical row adds its SelfPay, and a unit with no such
                            // rows sums to 0.
                            v += ToDoubleOrZero(xf.SelfPay);
                        }
                    // A gap larger than DoubleRange between the summed rows and the
                    // Unit_Technology figure adds an entry.
                    if (Math.Abs(v - ToDoubleOrZero(xFee?.SelfPay)) > DoubleRange)
                    {
                        list.Add(new CheckResultData()
                        {
                            CheckName = GetCheckName(sigle.Pid, sigle.Id) + "-施工技术措施项目费合计",
                            CheckDesc = CheckDesc,
                            Code = string.Empty,
                            Name = string.Empty,
                            TendValue = $"{ToDoubleOrZero(xFee?.SelfPay)}",
                            StdValue = v.ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                // The entries for all units are handed over together under the key "default".
                CheckResultData.Add("default", list);
            }
        }
    }
}
