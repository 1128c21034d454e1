/*
 * Flags each single unit whose tendered safety-and-civilised-construction fee amount is below the
 * amount implied by the standard rate. The base for a single is the sum of SelfRegistrationFee and
 * SelfProcedureFee over its division and technical bill items of Type 7 to 9. The standard amount
 * is rate × base / 100, and the tendered amount is the SelfPay of the fee row marked
 * "Unit_Org_Environment".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// check安全文明施工费费
    /// </summary>
    public class CheckAwhFee : CheckBaseCode
    {
        public override void DoCalu()
        {
            //取得数据
            InitData();
            var resultData = new List<CheckResultData>();

            List<StandardFeeType2> stdFees = SqliteZbQdDbHelper.DataListFromTable<StandardFeeType2>().ToList();
            List<FeeRow> fees = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
            List<BpSingleUnit> singles = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
            foreach (BpSingleUnit single in singles)
            {
                // number is reset for each single, so one single's base never carries into the
                // next.
                double number = 0;
                // Both bill tables are read again for every single and filtered with the same
                // Pid/Mid pairing used for the fee rows.
                List<BillDivisionItem> fbfxs = SqliteDbHelper.DataListFromTable<BillDivisionItem>().Where(a => a.Type >= 7 && a.Type <= 9 && a.Pid == single .Id&& a.Mid == single.Pid).ToList();
                List<BillTechItem> tecs = SqliteDbHelper.DataListFromTable<BillTechItem>().Where(a => a.Type >= 7 && a.Type <= 9 && a.Pid == single.Id && a.Mid == single.Pid).ToList();
                // Unlike CheckAwh, the tendered side here is the SelfPay amount, not the FixedFee
                // rate.
                double? tenderValue = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("Unit_Org_Environment"))?.SelfPay;
                double? standValue = stdFees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid && a.Mark.Contains("_aqwm_stdf"))?.FixedFee;
                foreach (var fbfx in fbfxs)
                {
                    number = number + ToDoubleOrZero(fbfx.SelfRegistrationFee) + ToDoubleOrZero(fbfx.SelfProcedureFee);
                }
                foreach (var tec in tecs)
                {
                    number = number + ToDoubleOrZero(tec.SelfRegistrationFee) + ToDoubleOrZero(tec.SelfProcedureFee);
                }
                // Example: rate 2 and base 1,000,000 give 2 × 1,000,000 / 100 = 20,000.
                double standNumber = ToDoubleOrZero(standValue)*number/100;
               
                // Both amounts and DoubleRange are rounded to DoubleDecimal places as decimals
                // before the one-sided shortfall test. Convert.ToDecimal throws OverflowException
                // for NaN, infinity or values beyond the decimal range.
                if (System.Math.Round(Convert.ToDecimal(standNumber),DoubleDecimal) - System.Math.Round(Convert.ToDecimal(ToDoubleOrZero(tenderValue)),DoubleDecimal)>= System.Math.Round(Convert.ToDecimal(DoubleRange),DoubleDecimal))
                {
                    var checkTasK = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id)+"-安全文明施工费下限",//单项名称
                        CheckDesc = CheckDesc
                    };
                    checkTasK.Code = string.Empty;
                    checkTasK.Name = string.Empty;
                    checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(tenderValue));//表达值
                    // StdValue shows the unrounded computed amount, not the rounded value used in
                    // the comparison.
                    checkTasK.StdValue = string.Format("{0}", standNumber);//标准值
                    resultData.Add(checkTasK);
                }
            }
            CheckResultData.Add("default", resultData);
        }
    }
}
