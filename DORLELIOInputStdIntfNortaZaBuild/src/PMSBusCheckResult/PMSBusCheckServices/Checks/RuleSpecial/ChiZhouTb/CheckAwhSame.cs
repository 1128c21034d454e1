/*
 * Flags each single unit whose safety-and-civilised-construction base fee in the XOrg row marked
 * "UnitOrg_Environment_1" differs from the fee row marked "Unit_Org_Environment", with both read
 * as SelfPay. Rows are matched to a single by Pid equal to its Id and Mid equal to its Pid, and
 * findings go into one list.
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
    /// check安全文明施工基本费与汇总
    /// </summary>
    public class CheckAwhSame : CheckBaseCode
    {
        public override void DoCalu()
        {
            //取得数据
            InitData();
            var resultData = new List<CheckResultData>();
            List<FeeRow> fees = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
            List<XOrg> orgs = SqliteDbHelper.DataListFromTable<XOrg>().ToList();
            List<BpSingleUnit> singles = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();
            foreach (BpSingleUnit single in singles)
            {
                // A null Mark is skipped before Equals is called, and an empty Mark simply fails
                // the exact match.
                double? tenderValue = orgs.Find(a => a.Mark!=null&&a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("UnitOrg_Environment_1"))?.SelfPay;
                double? standValue = fees.Find(a => a.Mark!=null&&a.Pid == single.Id && a.Mid == single.Pid&&a.Mark.Equals("Unit_Org_Environment"))?.SelfPay;
                // The test is two-sided and strict: 1000 against 1000.3 gives 0.3, flagged only
                // when 0.3 is greater than DoubleRange, so a gap exactly equal to DoubleRange
                // passes.
                if (Math.Abs(ToDoubleOrZero(tenderValue) - ToDoubleOrZero(standValue)) > DoubleRange)
                {
                    var checkTasK = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id)+"-安全文明施工基本费",//单项名称
                        CheckDesc = CheckDesc
                    };
                    checkTasK.Code = string.Empty;
                    checkTasK.Name = string.Empty;
                    checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(tenderValue));//表达值
                    checkTasK.StdValue = string.Format("{0}", ToDoubleOrZero(standValue));//标准值
                    resultData.Add(checkTasK);
                }
            }
            // The list is stored once under "default" after the loop, whether or not it is empty.
            CheckResultData.Add("default", resultData);
        }
    }
}
