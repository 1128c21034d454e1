/*
 * Recomputes each single unit's safety-and-civilised-construction base fee from its rate and
 * bill-item base, and flags it when the stored amount disagrees. The XOrg row marked
 * "UnitOrg_Environment_1" supplies both the stored amount (SelfPay) and the rate (FixedFee). The
 * base is the sum of SelfRegistrationFee and SelfProcedureFee over the single's division and
 * technical items of Type 7 to 9, as in CheckAwhFee.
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
    /// check安全文明施工基本费金额
    /// </summary>
    public class CheckAwhcalculate : CheckBaseCode
    {
        public override void DoCalu()
        {
            //取得数据
            InitData();
            var resultData = new List<CheckResultData>();
            List<XOrg> orgs = SqliteDbHelper.DataListFromTable<XOrg>().ToList();
            List<BpSingleUnit> singles = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
            foreach (BpSingleUnit single in singles)
            {
                // p and f come from the same first matching XOrg row, so the amount is checked
                // against its own rate.
                double? p = orgs.Find(a =>! string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("UnitOrg_Environment_1"))?.SelfPay;
                double? f = orgs.Find(a =>! string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("UnitOrg_Environment_1"))?.FixedFee;
                List<BillDivisionItem> fbfxs = SqliteDbHelper.DataListFromTable<BillDivisionItem>().Where(a => a.Pid == single.Id && a.Mid == single.Pid && a.Type >= 7 && a.Type <= 9).ToList();
                List<BillTechItem> tecs = SqliteDbHelper.DataListFromTable<BillTechItem>().Where(a => a.Pid == single.Id && a.Mid == single.Pid && a.Type >= 7 && a.Type <= 9).ToList();
                // w accumulates the base from zero for each single.
                double w = 0;
                foreach (var fbfx in fbfxs)
                {
                    w = w + ToDoubleOrZero(fbfx.SelfRegistrationFee) + ToDoubleOrZero(fbfx.SelfProcedureFee);
                }
                foreach (var tec in tecs)
                {
                    w = w + ToDoubleOrZero(tec.SelfRegistrationFee) + ToDoubleOrZero(tec.SelfProcedureFee);
                }
                // Example: w of 500,000 and f of 3 give 500,000 × 3 / 100 = 15,000.
                double number = w * ToDoubleOrZero(f) / 100;
                // The comparison is two-sided and unrounded: a stored 15,000.4 against 15,000
                // differs by 0.4 and is flagged only if 0.4 exceeds DoubleRange.
                if (Math.Abs(ToDoubleOrZero(p) - number) > DoubleRange)
                {
                    var checkTasK = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id)+"-安全文明施工基本费计算",//单项名称
                        CheckDesc = CheckDesc
                    };
                    checkTasK.Code = string.Empty;
                    checkTasK.Name = string.Empty;
                    // TendValue is the stored amount and StdValue the recomputed one.
                    checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(p));//表达值
                    checkTasK.StdValue = string.Format("{0}", ToDoubleOrZero(number));//标准值
                    resultData.Add(checkTasK);
                }
            }
            CheckResultData.Add("default", resultData);
        }
    }
}
