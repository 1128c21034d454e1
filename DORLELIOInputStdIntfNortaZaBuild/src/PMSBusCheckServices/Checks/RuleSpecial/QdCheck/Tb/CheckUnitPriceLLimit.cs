/*
 * Lower-bound counterpart of CheckUnitPirceULimit: flags division and technical bill items whose
 * UpperLimit sits too far under LimitPrice, or whose computed value exceeds ZhdjXxStdf. CheckInfo
 * writes its explanation into CalueValue, and DoCaluEx reads it through CaluValue straight after
 * for the same item, so the two calls must stay in that order.
 */
using System;
using System.Collections.Generic;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Tb
{
    public class CheckUnitPriceLLimit : CheckUnitPriceUlLimitBase
    {
        public OstdFeeRecord StdFeeItem { get; set; }

        public CheckUnitPriceLLimit()
        {
            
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

                    // Each row pairs the formatted UpperLimit as TendValue with the CheckInfo
                    // message as StdValue; the CheckDesc suffix names the source list.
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

            // Technical items go through the same steps, and a null list skips that pass.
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
        /// Holds the message from the most recent CheckInfo call that reached a branch; it is null
        /// until then and is not cleared between items.
        /// </summary>
        public string CalueValue { get; set; }


        public override string CaluValue(object obj)
        {
            return CalueValue;
        }

        /// <summary>
        /// 检查判断
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem item:
                    // Null fields read as zero, so an item with no CappedPrice fails both tests
                    // and returns false.
                    var unitLp = item.LimitPrice ?? 0;
                    var unitCp = item.CappedPrice ?? 0;
                    var unitUp = item.UpperLimit ?? 0;
                    var totalCp = item.ClinicalSelfPay ?? 0;
                    //当单价相等的情况下
                    if (Math.Abs(unitCp - unitLp) < DRange && unitCp > 0 && unitLp > 0)
                    {
                        CalueValue = $@"控制单价={unitCp};暂定单价={unitLp}; {unitUp}<{unitLp}";
                        // Equal control and provisional prices: the item is flagged when
                        // UpperLimit is more than DRange below them, e.g. both 100 with UpperLimit
                        // 99 is flagged whenever DRange is under 1.
                        return unitLp - unitUp > DRange;
                    }

                    if (unitCp > 0 && totalCp > 0)
                    {
                        // Evaluates as 1 - ((Up - Lp) / (Cp - Lp)) * 100 + DRange: Lp 80, Cp 100
                        // and Up 70 give 1 + 50 = 51 plus DRange, which is passed to
                        // GetFormatDoubleValue with 2.
                        var liudongValue = GetFormatDoubleValue(1 - (unitUp - unitLp) / (unitCp - unitLp) * 100 + DRange,
                            2);
                        // The item is flagged when the value is above ZhdjXxStdf, the opposite
                        // test to the upper-limit check.
                        var result = liudongValue > ZhdjXxStdf;
                        CalueValue = $@"控制单价={unitCp};控制合价={totalCp};暂定单价={unitLp};{liudongValue}>{ZhdjXxStdf}";
                        return result;
                    }

                    return false;
                // Technical items use the same fields and branches.
                case BillTechItem item:
                    var unitTecLp = item.LimitPrice ?? 0;
                    var unitTecCp = item.CappedPrice ?? 0;
                    var unitTecUp = item.UpperLimit ?? 0;
                    var totalTecCp = item.ClinicalSelfPay ?? 0;
                    //当单价相等的情况下    
                    if (Math.Abs(unitTecCp - unitTecLp) < DRange && unitTecCp > 0 && unitTecLp > 0)
                    {
                        CalueValue = $@"控制单价={unitTecCp};暂定单价={unitTecLp}; {unitTecUp}<{unitTecLp}";
                        return unitTecLp - unitTecUp > DRange;
                    }

                    if (unitTecCp > 0 && totalTecCp > 0)
                    {
                        var liudongValue = GetFormatDoubleValue(
                            1 - (unitTecUp - unitTecLp) / (unitTecCp - unitTecLp) * 100 + DRange, 2);
                        var result = liudongValue > ZhdjXxStdf;
                        CalueValue =
                            $@"控制单价={unitTecCp};控制合价={totalTecCp};暂定单价={unitTecLp};{liudongValue}>{ZhdjXxStdf}";
                        return result;
                    }

                    return false;
                // Other types are never flagged and leave CalueValue untouched.
                default:
                    return false;
            }
        }
    }
}
