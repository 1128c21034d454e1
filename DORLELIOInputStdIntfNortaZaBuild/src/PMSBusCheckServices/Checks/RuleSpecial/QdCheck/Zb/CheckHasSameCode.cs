/*
 * Scans three kinds of bill records for repeated codes and reports every repeated row. For each
 * kind, only rows with Type 8 or 9 are kept. They are then grouped, and each group larger than one
 * is expanded back into its rows, each row becoming a CheckResultData. Technical-measure records
 * are grouped by Code alone, while the two bill-item kinds are grouped by Pid and Code. All
 * results from the three passes go into one list stored under the key "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查有同项
    /// </summary>
    public class CheckHasSameCode : CheckBaseCode
    {
        /// <summary>
        /// Runs the three passes in a fixed order, so the result list holds technical-measure rows
        /// first, then division items, then bill technical items.
        /// </summary>
        public override void DoCalu()
        {
            //乙方需要初始化数据库
            this.InitData();

            // One list gathers the findings of all three passes and stays empty when nothing
            // repeats.
            List<CheckResultData> results = new List<CheckResultData>();
            //一、检查技术措施
            #region 技术措施检查
            List<OtecRecord> oTecList = this.GetOTecList()
                ?.Where(t => t.Type >= 8 && t.Type <= 9)
                ?.ToList();

            // Counts rows per Code and keeps codes seen more than once; codes A, A, B give one
            // group A with Count 2. If the source list is null, the whole null-conditional chain
            // yields null and the block below is skipped.
            var oTecGroups = oTecList?.GroupBy(m => m.Code)?.Select(group => new { group.Key, Count = group.Count() })?.Where(w => w.Count > 1).ToList();
            if (oTecGroups != null)
            {
                foreach (var item in oTecGroups)
                {
                    // Re-reads the filtered list to collect every row of a repeated code, so each
                    // duplicate row, not just the group, becomes a finding: two rows with code A
                    // give two results.
                    var list = oTecList?.Where(w => w.Code == item.Key).ToList();

                    if (list.Count == 0)
                    {
                        continue;
                    }

                    results.AddRange(list.Select(item =>
                    {
                        CheckResultData checkResultData = new CheckResultData()
                        {
                            CheckName = this.GetCheckName(),
                            CheckDesc = this.CheckDesc + "(技术措施)"
                        };

                        checkResultData.Code = item.Code;
                        checkResultData.Name = item.Name;
                        // The record's own code is reported as the tender value, and no standard
                        // value is given.
                        checkResultData.TendValue = item.Code;
                        checkResultData.StdValue = string.Empty;
                        return checkResultData;
                    }));
                }
            }

            #endregion
            //二、检查分部分项
            #region 检查分部分项
            List<BillDivisionItem> xFbfxList = this.GetXFbfxList()
               ?.Where(t => t.Type >= 8 && t.Type <= 9)
               ?.ToList();

            // The key pairs Pid with Code, so code A under Pid 1 and code A under Pid 2 form two
            // groups of one and are not reported; only repeats under the same parent are.
            var xFbfxGroups = xFbfxList?.GroupBy(m => new { m.Pid, m.Code })?.Select(group => new { group.Key, Count = group.Count() })?.Where(w => w.Count > 1).ToList();
            if (xFbfxGroups != null)
            {
                foreach (var item in xFbfxGroups)
                {
                    var list = xFbfxList?.Where(w => w.Code == item.Key.Code && w.Pid == item.Key.Pid).ToList();

                    if (list.Count == 0)
                    {
                        continue;
                    }

                    results.AddRange(list.Select(item =>
                    {
                        // Unlike the first pass, the check name here is built from the row's Mid
                        // and Pid.
                        CheckResultData checkResultData = new CheckResultData()
                        {
                            CheckName = this.GetCheckName(item.Mid, item.Pid),
                            CheckDesc = this.CheckDesc + "(分部分项)"
                        };
                        checkResultData.Code = item.Code;
                        checkResultData.Name = item.Name;
                        checkResultData.TendValue = item.Code;
                        checkResultData.StdValue = string.Empty;
                        return checkResultData;
                    }));
                }
            }

            #endregion
            //三、检查清单项目
            #region 检查清单项目
            List<BillTechItem> xTecList = this.GetXTecList()
              ?.Where(t => t.Type >= 8 && t.Type <= 9)
              ?.ToList();

            // Uses the same Pid-and-Code grouping as the division items, applied to the bill
            // technical items.
            var xTecGroups = xTecList?.GroupBy(m => new { m.Pid, m.Code })?.Select(group => new { group.Key, Count = group.Count() })?.Where(w => w.Count > 1).ToList();
            if (xTecGroups != null)
            {
                foreach (var item in xTecGroups)
                {
                    var list = xTecList.Where(w => w.Code == item.Key.Code && w.Pid == item.Key.Pid).ToList();

                    if (list.Count == 0)
                    {
                        continue;
                    }

                    results.AddRange(list.Select(item =>
                    {
                        CheckResultData checkResultData = new CheckResultData()
                        {
                            CheckName = this.GetCheckName(item.Mid, item.Pid),
                            CheckDesc = this.CheckDesc + "(技术措施)"
                        };
                        checkResultData.Code = item.Code;
                        checkResultData.Name = item.Name;
                        checkResultData.TendValue = item.Code;
                        checkResultData.StdValue = string.Empty;
                        return checkResultData;
                    }));
                }
            }
            #endregion
            // Everything found is published once, after all three passes finish.
            CheckResultData.Add("default", results);
        }
    }
}
