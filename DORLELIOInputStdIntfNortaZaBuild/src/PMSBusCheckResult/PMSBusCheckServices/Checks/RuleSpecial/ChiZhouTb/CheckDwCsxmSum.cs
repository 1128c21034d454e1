/*
 * For each unit measure-fee summary FeeRow marked "Unit_Measuer", this check gathers the XOrg rows
 * with the same Mid and Pid whose Unit is "Csxm". It checks each row's SelfPay against ExtraRemark
 * × FixedFee / 100, and checks their summed SelfPay against the summary's SelfPay. DoCalu runs
 * InitData to fill DicTbXFee before DoCaluEx walks it. Each mismatch beyond DoubleRange adds a
 * CheckResultData entry described by CheckDesc, or an empty string when that is null, and the list
 * is filed under "default".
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
    ///     【技经】标单单位工程措施项目费用汇总及算术性检查
    /// </summary>
    public class CheckDwCsxmSum : CheckBaseCode
    {
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }
        public override void InitData()
        {
            base.InitData();
            DicTbXFee?.Clear();
            // The dictionary is rebuilt per run from the current FeeRow table.
            DicTbXFee = GetCsxmSumList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicTbXFee.Keys)
            {
                var item = DicTbXFee[key];
                // The filter runs over the full XOrg table once per summary row. A null helper or
                // table leaves tSum at 0, so only the total comparison can fire.
                var xOrgs = SqliteDbHelper?.DataListFromTable<XOrg>()?.Where(tt =>
                    !string.IsNullOrEmpty(tt.Unit) && tt.Mid.Equals(item.Mid) && tt.Pid.Equals(item.Pid) &&
                    tt.Unit.Equals("Csxm"))?.ToList();
                double tSum = 0;
                if (xOrgs != null)
                    foreach (var xOrg in xOrgs)
                    {
                        tSum += ToDoubleOrZero(xOrg.SelfPay);
                        //检查文件中的相关列值计算结果与该列的值一致性
                        var d2 =
                            ToDoubleOrZero(Convert.ToDouble(xOrg.ExtraRemark) *
                                ToDoubleOrZero(xOrg.FixedFee) / 100);
                        // Per-row arithmetic check. For example, ExtraRemark 5 and FixedFee 200
                        // give d2 = 10, so a SelfPay of 12 is reported with StdValue 10.
                        if (Math.Abs(d2 - ToDoubleOrZero(xOrg.SelfPay)) > DoubleRange)
                        {
                            var t = new CheckResultData
                            {
                                CheckName = GetCheckName(xOrg.Mid, xOrg.Pid),
                                CheckDesc = CheckDesc??"",
                                Code = string.Empty,
                                Name = xOrg.Name,
                                TendValue = DoubletoString(ToDoubleOrZero(xOrg.SelfPay)),
                                StdValue = DoubletoString(ToDoubleOrZero(d2))
                            };
                            lst.Add(t);
                        }
                    }


                // Total check. Rows of 10 and 15 give tSum 25, so a summary SelfPay of 20 is
                // reported with TendValue 20 and StdValue 25. No matching rows means any summary
                // beyond DoubleRange is flagged.
                if (Math.Abs(tSum - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                {
                    var t = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = CheckDesc??"",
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
                .DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Unit_Measuer"))
                .ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// A null list yields an empty dictionary and therefore no results.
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
                // The key is "Pid-Mid". Only the first FeeRow per pair is kept, so duplicates are
                // never checked.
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
