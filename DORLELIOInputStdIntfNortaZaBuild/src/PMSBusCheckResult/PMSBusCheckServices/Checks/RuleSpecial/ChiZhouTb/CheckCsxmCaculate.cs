/*
 * Verifies each single unit's measures total by summing the SelfPay of its fee-rate rows marked
 * Unit_Technology or Unit_Organize. That sum is compared with the SelfPay of the unit's row marked
 * Unit_Measuer. Each unit whose stored total differs from the sum by more than DoubleRange gets
 * one result, and all results are collected under the key "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 措施项目费合计计算校验
    /// </summary>
    public class CheckCsxmCaculate : CheckBaseCode
    {
        public override void DoCalu()
        {

            InitData();

            List<CheckResultData> resultData = new List<CheckResultData>();

            //费率项目
            List<FeeRow> xFeeLi = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();

            List<BpSingleUnit> bpSingleUnitLi = SqliteDbHelper.DataListFromTable<BpSingleUnit>().ToList();

            foreach (var single in bpSingleUnitLi)
            {
                // Every matching row is summed, duplicates included. This list is read from
                // SqliteDbHelper afresh for each unit rather than taken from xFeeLi.
                List<FeeRow> findLi = SqliteDbHelper.DataListFromTable<FeeRow>().Where(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mid == single.Pid
                 && (a.Mark.Equals("Unit_Technology") || a.Mark.Equals("Unit_Organize"))).ToList();
                // Unlike the summed rows, this lookup does not test Mid, so the first Unit_Measuer
                // row with this Pid is used.
                double? hbCsxfhj = xFeeLi.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Pid == single.Id && a.Mark.Equals("Unit_Measuer"))?.SelfPay;
                double findHj = 0;

                foreach (FeeRow finFee in findLi)
                {
                    findHj = findHj + ToDoubleOrZero(finFee.SelfPay);
                }

                // E.g. 3000 and 1200 sum to 4200. A stored total of 4200 passes, while 4250 is
                // reported with TendValue 4250 and StdValue 4200.
                if (Math.Abs(findHj - ToDoubleOrZero(hbCsxfhj)) > DoubleRange)
                {
                    CheckResultData resData = new CheckResultData()
                    {
                        CheckName = GetCheckName(single.Pid, single.Id) + "-措施项目费合计",
                        CheckDesc = CheckDesc,
                        Code = string.Empty,
                        Name = string.Empty,
                        TendValue = String.Format("{0}", ToDoubleOrZero(hbCsxfhj)),
                        StdValue = String.Format("{0}", findHj)
                    };
                    resultData.Add(resData);
                }
            }

            CheckResultData.Add("default", resultData);
        }
    }
}
