/*
 * Flags bill rows whose stated money value disagrees with one recomputed from their other fields,
 * and turns each flagged row into a result record. CheckFbfxBase.InitData first picks rows by a
 * Type range chosen from Group, then keeps only rows for which the subclass's CheckInfo returns
 * true. DoCalu runs InitData itself and maps every surviving division and tech row to a
 * CheckResultData holding the row's stated value (TendValue) and its recomputed value (CaluValue).
 * CheckSumPrice compares SelfPay with UpperLimit times Amount, and CheckUnitPrice compares
 * UpperLimit with the sum of five fee fields. Each subclass sets Group in its constructor, so
 * Group is fixed before InitData reads it.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.Fbfx
{
    public class CheckFbfxBase : CheckBaseCode
    {
        /// <summary>
        /// Ranges are inclusive: SingleItem keeps Type 8–9, SingleQuota 10–999 and SingleSection
        /// 1–5, so Types 6, 7 and anything above 999 fall in none of them. All, Fee and Aqsg leave
        /// both lists as base.InitData set them, without the CheckInfo filter. Any other Group
        /// value throws.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            switch (Group)
            {
                case Groups.SingleItem:
                    // Where(CheckInfo) keeps only failing rows, so the lists hold exceptions, not
                    // every item. If the source list is null, the null-conditional leaves this
                    // list null and DoCalu skips it.
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 8 && t.Type <= 9).Where(CheckInfo).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 8 && t.Type <= 9).Where(CheckInfo).ToList();
                    break;
                case Groups.SingleQuota:
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 10 && t.Type <= 999).Where(CheckInfo).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 10 && t.Type <= 999).Where(CheckInfo).ToList();
                    break;
                case Groups.SingleSection:
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 1 && t.Type <= 5).Where(CheckInfo).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 1 && t.Type <= 5).Where(CheckInfo).ToList();
                    break;
                case Groups.All:
                    break;
                case Groups.Fee:
                    break;
                case Groups.Aqsg:
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Rebuilds the lists on every call, because InitData runs first. Division rows come before
        /// tech rows in the output, and both use the same record shape, so CheckName is built from
        /// each row's Mid and Pid.
        /// </summary>
        public override void DoCalu()
        {
            InitData();
            var checkResultDatas = new List<ServiceContract.drarolia.Check.Enties.CheckResultData>();
            if (XFbfxList != null)
            {
                checkResultDatas.AddRange(XFbfxList.Select(item => new ServiceContract.drarolia.Check.Enties.CheckResultData
                {
                    CheckName = GetCheckName(item.Mid, item.Pid),
                    CheckDesc = CheckDesc,
                    Code = item.Code,
                    Name = item.Name,
                    TendValue = TendValue(item),
                    StdValue = CaluValue(item)
                }));
            }

            if (XTecList != null)
            {
                checkResultDatas.AddRange(XTecList.Select(item => new ServiceContract.drarolia.Check.Enties.CheckResultData
                {
                    CheckName = GetCheckName(item.Mid, item.Pid),
                    CheckDesc = CheckDesc,
                    Code = item.Code,
                    Name = item.Name,
                    TendValue = TendValue(item),
                    StdValue = CaluValue(item)
                }));
            }

            // All results go under the single key "default".
            CheckResultData.Add("default", checkResultDatas);
        }
    }

    public class CheckSumPrice : CheckFbfxBase
    {
        public CheckSumPrice()
        {
            Group = Groups.SingleItem;
        }

        private double GetCaluValue(object obj)
        {
            var value = 0.0;
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    value = GetFormatDoubleValue(ToDoubleOrZero(fbfx.UpperLimit) * ToDoubleOrZero(fbfx.Amount), DoubleDecimal);
                    break;
                case BillTechItem tec:
                    value = GetFormatDoubleValue(ToDoubleOrZero(tec.UpperLimit) * ToDoubleOrZero(tec.Amount), DoubleDecimal);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns an empty string for types other than BillDivisionItem or BillTechItem, so such
        /// rows show no calculated value.
        /// </summary>
        public override string CaluValue(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    {
                        var caluValue = GetCaluValue(fbfx);
                        return DoubletoString(caluValue);
                    }
                case BillTechItem tec:
                    {
                        var caluValue = GetCaluValue(tec);
                        return DoubletoString(caluValue);
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// The stated value shown in the result is the row's SelfPay.
        /// </summary>
        public override string TendValue(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    {
                        return DoubletoString(ToDoubleOrZero(fbfx.SelfPay));
                    }
                case BillTechItem tec:
                    {
                        return DoubletoString(ToDoubleOrZero(tec.SelfPay));
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// Flags a row when SelfPay and the recomputed total differ by at least DoubleRange.
        /// Example: UpperLimit 12.5 and Amount 4 give 50; with SelfPay 48 and DoubleRange 0.5, the
        /// result is 2 − 0.5 = 1.5 ≥ 0, so the row is kept. An unrecognized type compares 0 with 0
        /// and is kept only when DoubleRange is not positive.
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            var tendValue = 0.0;
            var caluValue = 0.0;
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    tendValue = ToDoubleOrZero(fbfx.SelfPay);
                    caluValue = GetCaluValue(fbfx);
                    break;
                case BillTechItem tec:
                    tendValue = ToDoubleOrZero(tec.SelfPay);
                    caluValue = GetCaluValue(tec);
                    break;
            }
            return (System.Math.Abs(tendValue - caluValue) - DoubleRange) >= 0;
        }
    }

    public class CheckUnitPrice : CheckFbfxBase
    {
        public CheckUnitPrice()
        {
            Group = Groups.SingleItem;
        }

        /// <summary>
        /// The expected unit price is the sum of the registration, clinical, procedure, management
        /// and labor fees. Missing fees count as 0, and the sum is formatted to DoubleDecimal
        /// places.
        /// </summary>
        private double GetCaluValue(object obj)
        {
            var value = 0.0;
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    value = GetFormatDoubleValue(ToDoubleOrZero(fbfx.RegistrationFee) + ToDoubleOrZero(fbfx.ClinicalFee) + ToDoubleOrZero(fbfx.ProcedureFee) + ToDoubleOrZero(fbfx.ManagementFee) + ToDoubleOrZero(fbfx.LaborFee),
                        DoubleDecimal);
                    break;
                case BillTechItem tec:
                    value = GetFormatDoubleValue(ToDoubleOrZero(tec.RegistrationFee) + ToDoubleOrZero(tec.ClinicalFee) + ToDoubleOrZero(tec.ProcedureFee) + ToDoubleOrZero(tec.ManagementFee) + ToDoubleOrZero(tec.LaborFee),
                        DoubleDecimal);
                    break;
            }
            return value;
        }

        public override string CaluValue(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    {
                        var caluValue = GetCaluValue(fbfx);
                        return DoubletoString(caluValue);
                    }
                case BillTechItem tec:
                    {
                        var caluValue = GetCaluValue(tec);
                        return DoubletoString(caluValue);
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// Here the stated value is UpperLimit, which CheckSumPrice instead uses as a factor of its
        /// recomputed value.
        /// </summary>
        public override string TendValue(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    {
                        return DoubletoString(ToDoubleOrZero(fbfx.UpperLimit));
                    }
                case BillTechItem tec:
                    {
                        return DoubletoString(ToDoubleOrZero(tec.UpperLimit));
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike CheckSumPrice, this test is strict. A difference exactly equal to DoubleRange
        /// passes, and only a larger one flags the row. For example, fees summing to 30 against an
        /// UpperLimit of 30.5 with DoubleRange 0.5 give 0, so the row is not kept.
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            var tendValue = 0.0;
            var caluValue = 0.0;
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    tendValue = ToDoubleOrZero(fbfx.UpperLimit);
                    caluValue = GetCaluValue(fbfx);
                    break;
                case BillTechItem tec:
                    tendValue = ToDoubleOrZero(tec.UpperLimit);
                    caluValue = GetCaluValue(tec);
                    break;
            }
            return (System.Math.Abs(tendValue - caluValue) - DoubleRange) > 0;
        }
    }

}
