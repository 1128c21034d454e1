/*
 * For each summary FeeRow marked "Unit_Zbset", this check loads the XOrg detail rows with the same
 * Mid and Pid and Remark "Bkjz". It tests each detail's SelfPay against ExtraRemark × FixedFee /
 * 100, and tests the sum of the details' SelfPay against the summary's SelfPay. InitData fills
 * DicTbXFee, which DoCaluEx reads with no null check, so DoCalu runs InitData first. Every
 * difference beyond DoubleRange becomes a CheckResultData entry, and the list is stored under
 * "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    ///     【技经】标单工程不可竞争费章节费用汇总费用与工程总价表不可竞争费用费用汇总值一致性及算术性检查
    /// </summary>
    public class CheckBkjzfSum : CheckBaseCode
    {
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }
        public override void InitData()
        {
            base.InitData();
            DicTbXFee?.Clear();
            // The dictionary is rebuilt on each InitData, so repeated runs read the current FeeRow
            // table.
            DicTbXFee = GetCsxmSumList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicTbXFee.Keys)
            {
                var item = DicTbXFee[key];
                // The whole XOrg table is read again for every summary row and filtered in memory.
                // If the helper or the table is null, xOrgs is null, tSum stays 0, and only the
                // summary comparison runs.
                var xOrgs = SqliteDbHelper?.DataListFromTable<XOrg>()?.Where(tt =>
                    !string.IsNullOrEmpty(tt.Remark) && tt.Mid.Equals(item.Mid) && tt.Pid.Equals(item.Pid) &&
                    tt.Remark.Equals("Bkjz"))?.ToList();
                double tSum = 0;
                if (xOrgs != null)
                    foreach (var xOrg in xOrgs)
                    {
                        tSum += ToDoubleOrZero(xOrg.SelfPay);
                        //检查文件中的相关列值计算结果与该列的值一致性
                        var d2 =
                            ToDoubleOrZero(Convert.ToDouble(xOrg.ExtraRemark) *
                                ToDoubleOrZero(xOrg.FixedFee) / 100);
                        // Per-row arithmetic check. For example, ExtraRemark 3 and FixedFee 1000
                        // give d2 = 30, so a SelfPay of 30.5 is reported if 0.5 exceeds
                        // DoubleRange.
                        if (Math.Abs(d2 - ToDoubleOrZero(xOrg.SelfPay)) > DoubleRange)
                        {
                            var t = new CheckResultData
                            {
                                CheckName = GetCheckName(item.Mid, item.Pid),
                                CheckDesc = "不可竞争费算术性检查",
                                Code = string.Empty,
                                Name = xOrg.Name,
                                TendValue = DoubletoString(ToDoubleOrZero(xOrg.SelfPay)),
                                StdValue = DoubletoString(ToDoubleOrZero(d2))
                            };
                            lst.Add(t);
                        }
                    }


                // Summary check. Details of 30 and 20 give tSum 50, so a summary SelfPay of 55
                // yields one entry with TendValue 55 and StdValue 50. With no detail rows, tSum is
                // 0 and any summary beyond DoubleRange is flagged.
                if (Math.Abs(tSum - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                {
                    var t = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = "不可竞争费汇总",
                        Code = string.Empty,
                        Name = item.Name,
                        TendValue = DoubletoString(ToDoubleOrZero(item.SelfPay)),
                        StdValue = DoubletoString(ToDoubleOrZero(tSum))
                    };
                    lst.Add(t);
                }
            }
        }

        public override void DoCalu()
        {
            var resultLst = new List<CheckResultData>();
            InitData();

            DoCaluEx(resultLst);
            CheckResultData.Add("default", resultLst);
        }

        public Dictionary<string, FeeRow> GetCsxmSumList()
        {
            var list = SqliteDbHelper
                .DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Unit_Zbset"))
                .ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// A null list gives an empty dictionary, so DoCaluEx adds no results.
        /// </summary>
        private static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            if (list == null)
            {
                return new Dictionary<string, FeeRow>();
            }

            var dictionary = new Dictionary<string, FeeRow>();
            foreach (var item in list)
            {
                // The key is "Pid-Mid". The first row for a pair wins and later duplicates are
                // dropped, so each pair is checked once.
                var pmid = string.Format("{0}-{1}", item.Pid, item.Mid);
                if (!dictionary.ContainsKey(pmid))
                {
                    dictionary.Add(pmid, item);
                }
            }

            return dictionary;
        }
    }
}
