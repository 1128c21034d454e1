/*
 * Flags each single unit whose tendered statutory-fee rate (FixedFee of the fee row marked
 * "Unit_RuleFee") is below, by at least DoubleRange, the standard rate whose Mark contains
 * "_gf_stdf". It follows the same Pid/Mid matching and reporting pattern as CheckAwh.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// check规费费费
    /// </summary>
    public class CheckGf : CheckBaseCode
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
                // Find takes the first match. The Mark null check must come before Contains and
                // Equals to avoid a NullReferenceException.
                double? standValue = stdFees.Find(a => a.Mark != null && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Contains("_gf_stdf"))?.FixedFee;
                double? tenderValue = fees.Find(a => a.Mark != null && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("Unit_RuleFee"))?.FixedFee;
                // Only a shortfall is tested: standard 3.0 and tender 2.8 give 0.2, flagged when
                // 0.2 >= DoubleRange, while a tender above the standard gives a negative
                // difference.
                if (ToDoubleOrZero(standValue) - ToDoubleOrZero(tenderValue) >= DoubleRange)
                {
                    var checkTasK = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id)+"-规费费率下限",//单项名称
                        CheckDesc = CheckDesc
                    };
                    checkTasK.Code = string.Empty;
                    checkTasK.Name = string.Empty;
                    checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(tenderValue));//表达值
                    checkTasK.StdValue = string.Format("{0}", ToDoubleOrZero(standValue));//标准值
                    resultData.Add(checkTasK);
                }
            }
            // All findings are stored once under "default", even when the list is empty.
            CheckResultData.Add("default", resultData);
        }
    }
}
