/*
 * Flags each single unit whose tendered safety-and-civilised-construction base rate falls short of
 * the standard rate by at least DoubleRange. Standard rates are read through SqliteZbQdDbHelper
 * and tendered rates through SqliteDbHelper. Both are matched to a single by Pid equal to the
 * single's Id and Mid equal to the single's Pid, and all findings are collected into one list.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// check安全文明施工基本费
    /// </summary>
    public class CheckAwh : CheckBaseCode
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
                // Find returns the first match or null, so a missing fee row leaves tenderValue
                // null. The IsNullOrEmpty guard keeps Mark.Equals from running on a null Mark.
                double? tenderValue = fees.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("Unit_Org_Environment"))?.FixedFee;
                // Contains is a substring match, so any standard mark holding "_aqwm_stdf"
                // qualifies and the first such row wins.
                double? standValue = stdFees.Find(a => !string.IsNullOrEmpty(a.Mark)&&a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Contains("_aqwm_stdf"))?.FixedFee;
                // Only a shortfall is tested: standard 2.5 and tender 2.0 give 0.5, which is
                // flagged when 0.5 >= DoubleRange, while a tender above the standard gives a
                // negative difference.
                if (ToDoubleOrZero(standValue) - ToDoubleOrZero(tenderValue) >= DoubleRange)
                {
                    var checkTasK = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id)+"-安全文明施工费费率下限",//单项名称
                        CheckDesc = CheckDesc
                    };
                    checkTasK.Code = string.Empty;
                    checkTasK.Name = string.Empty;
                    checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(tenderValue));//表达值
                    checkTasK.StdValue = string.Format("{0}", ToDoubleOrZero(standValue));//标准值
                    resultData.Add(checkTasK);
                }
            }
            // The list is stored once under "default" after the loop, even when it is empty.
            CheckResultData.Add("default", resultData);
        }
    }
}
