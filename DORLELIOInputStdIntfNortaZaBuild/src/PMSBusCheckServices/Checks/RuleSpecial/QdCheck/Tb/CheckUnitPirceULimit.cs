/*
 * Flags division and technical bill items by comparing UpperLimit with LimitPrice and CappedPrice.
 * CheckInfo decides whether an item fails and, as a side effect, writes an explanation into
 * CalueValue. DoCaluEx calls CaluValue right afterwards, so each result's StdValue is the text
 * from that same item's check. CaluValue called without a preceding CheckInfo returns whatever the
 * last check left, or null before any check has run.
 */
using System;
using System.Collections.Generic;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Tb
{
    public class CheckUnitPirceULimit : CheckUnitPriceUlLimitBase
    {
        public OstdFeeRecord StdFeeItem { get; set; }

        public CheckUnitPirceULimit()
        {
           
        }

        /// <summary>
        /// This is the state shared by CheckInfo and CaluValue; each CheckInfo call that reaches a
        /// branch overwrites it, and the final return false leaves it unchanged.
        /// </summary>
        public string CalueValue { get; set; }


        public override string CaluValue(object obj)
        {
            return CalueValue;
        }


        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (XFbfxList != null)
            {
                foreach (var item in XFbfxList)
                {
                    if (!CheckInfo(item))
                    {
                        continue;
                    }

                    // TendValue is the formatted UpperLimit; the suffix on CheckDesc marks which
                    // list the row came from.
                    var result = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = CheckDesc + "(分部分项)",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = DoubletoString(ToDoubleOrZero(item.UpperLimit)),
                        StdValue = CaluValue(item)
                    };

                    lst.Add(result);
                }
            }

            if (XTecList != null)
            {
                foreach (var item in XTecList)
                {
                    if (!CheckInfo(item))
                    {
                        continue;
                    }

                    var result = new CheckResultData
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = CheckDesc + "(技术措施)",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = DoubletoString(ToDoubleOrZero(item.UpperLimit)),
                        StdValue = CaluValue(item)
                    };

                    lst.Add(result);
                }
            }
        }

        /// <summary>
        /// 检查判断
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem item:
                    // Nulls become zero, so a missing CappedPrice skips both branches and returns
                    // false.
                    var unitLp = item.LimitPrice ?? 0;
                    var unitCp = item.CappedPrice ?? 0;
                    var unitUp = item.UpperLimit ?? 0;
                    var totalCp = item.ClinicalSelfPay ?? 0;
                    //当单价相等的情况下    
                    if (Math.Abs(unitCp - unitLp) < DRange && unitCp > 0 && unitLp > 0)
                    {
                        CalueValue = $@"控制单价={unitCp};暂定单价={unitLp}; {unitUp}>{unitLp}";
                        // Equal control and provisional prices: the item is flagged when
                        // UpperLimit exceeds them by more than DRange, e.g. both 100 with
                        // UpperLimit 101 is flagged whenever DRange is under 1.
                        return unitUp - unitLp > DRange;
                    }

                    if (unitCp > 0 && totalCp > 0)
                    {
                        // By operator precedence this is 1 - ((Up - Lp) / (Cp - Lp)) * 100 +
                        // DRange: Lp 80, Cp 100 and Up 90 give 1 - 50 = -49 plus DRange, which is
                        // passed to GetFormatDoubleValue with 2.
                        var liudongValue = GetFormatDoubleValue(1 - (unitUp - unitLp) / (unitCp - unitLp) * 100 + DRange,
                            2);
                        // The item is flagged when that value falls below ZhdjSxStdf, and the
                        // message records the comparison that was tested.
                        var result = liudongValue < ZhdjSxStdf;
                        CalueValue = $@"控制单价={unitCp};控制合价={totalCp};暂定单价={unitLp};{liudongValue}<{ZhdjSxStdf}";
                        return result;
                    }

                    // Reached when CappedPrice or the capped total is not positive; the item
                    // passes and CalueValue keeps its previous text.
                    return false;

                // Technical items go through the same two branches, reading the same four fields.
                case BillTechItem item:
                    var unitTecLp = item.LimitPrice ?? 0;
                    var unitTecCp = item.CappedPrice ?? 0;
                    var unitTecUp = item.UpperLimit ?? 0;
                    var totalTecCp = item.ClinicalSelfPay ?? 0;
                    //当单价相等的情况下    
                    if (Math.Abs(unitTecCp - unitTecLp) < DRange && unitTecCp > 0 && unitTecLp > 0)
                    {
                        CalueValue = $@"控制单价={unitTecCp};暂定单价={unitTecLp}; {unitTecUp}>{unitTecLp}";
                        return unitTecUp - unitTecLp > DRange;
                    }

                    if (unitTecCp > 0 && totalTecCp > 0)
                    {
                        var liudongValue = GetFormatDoubleValue(
                            1 - (unitTecUp - unitTecLp) / (unitTecCp - unitTecLp) * 100 + DRange, 2);
                        var result = liudongValue < ZhdjSxStdf;
                        CalueValue =
                            $@"控制单价={unitTecCp};控制合价={totalTecCp};暂定单价={unitTecLp};{liudongValue}<{ZhdjSxStdf}";
                        return result;
                    }

                    return false;
                // Any other object type is never flagged.
                default:
                    return false;
            }
        }
    }
}
