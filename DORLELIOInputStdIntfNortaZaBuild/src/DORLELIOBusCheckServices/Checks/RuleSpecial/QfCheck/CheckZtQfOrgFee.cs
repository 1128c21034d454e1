/*
 * Checks a declared fee against one recomputed from the project's own data. Line items from
 * XFbfxList and XTecList are grouped by unit Pid, and each group's SelfRegistrationFee plus
 * SelfProcedureFee is multiplied by that unit's percentage rate from the StandardFeeType2 records
 * marked AqwmfStdf. When the building-type units total more than 5,000,000, their share goes
 * through CalculateFee, which applies banded reductions. A whole-project percentage from the
 * OstdFeeRecord marked ZtaqwmStdf, taken on the OTecList total, is then added. DoCaluEx runs
 * CheckInfo first, because CheckInfo stores the result in CalueValue, which CaluValue later
 * returns.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QfCheck
{
    /// <summary>
    /// 浙江安全文明施工费检查
    /// </summary>
    public class CheckZtQfOrgFee : CheckOFeeBase
    {
        public override bool CheckInfo(object obj)
        {
            bool Result = false;
            // When IsEquals for PrjAwhl is false, the check returns false and so reports nothing.
            if (!IsEquals(DefineMarkCode.PrjAwhl))
                return Result;

            var entry = (OOrg)obj;

            //计算范围内的分部分项
            var xStdFeeList = SqliteZbQdDbHelper?.DataListFromTable<StandardFeeType2>()?.ToList();

            // Only units with Type 1 are collected into jzList; these are the building units that
            // can qualify for the banded rates.
            var bpSingleUnits = SqliteZbQdDbHelper.DataListFromTable<BpSingleUnit>()?.ToList();
            List<long> jzList = new List<long>();
            foreach (var item in bpSingleUnits)
            {
                if (item.Type.Equals((long)1))
                    jzList.Add(item.Id);
            }

            //获取建筑单位工程下的统计值
            var bFxGrRs = XFbfxList?.FindAll(a => jzList.FindIndex(c => c.Equals(a.Pid)) != -1)
            .GroupBy(g => g.Pid).Select(group => new Tuple<long, double>(group.Key, group.Sum(g => ToDoubleOrZero(g.SelfRegistrationFee) + ToDoubleOrZero(g.SelfProcedureFee)))).ToList();
            // The Tec totals are grouped the same way as the Fbfx totals, restricted to building
            // units, so the two can be merged by Pid.
            var bFxJxRs = XTecList?.FindAll(a => jzList.FindIndex(c => c.Equals(a.Pid)) != -1)
                .GroupBy(g => g.Pid).Select(group => new Tuple<long, double>(group.Key, group.Sum(g => ToDoubleOrZero(g.SelfRegistrationFee) + ToDoubleOrZero(g.SelfProcedureFee)))).ToList();

            double totalJzFee = 0.00;
            double calueJzValue = 0;

            List<UnitSumFee> unitSumFees = new List<UnitSumFee>();

            foreach (var item in bFxGrRs)
            {
                unitSumFees.Add(new UnitSumFee()
                {
                    Pid = item.Item1,
                    Sum = item.Item2
                });
                totalJzFee += item.Item2;
            }

            // Tec totals are merged only into units that already have an Fbfx group; a Tec group
            // whose Pid has no Fbfx entry adds nothing to totalJzFee.
            foreach (var item in bFxJxRs)
            {
                var jzItem = unitSumFees.Find(a => a.Pid.Equals(item.Item1));
                if (jzItem != null)
                {
                    jzItem.Sum = jzItem.Sum + item.Item2;
                    totalJzFee += item.Item2;
                }
            }

            //如果建筑总价不超过 500万 ，按普通费率计算
            if (totalJzFee <= 5000000)
            {
                // Emptying jzList makes the "not in jzList" filters below match every unit, so
                // building units then fall back to the plain per-unit rate.
                jzList = new List<long>();
            }
            else
            {
                calueJzValue += CalculateFee(unitSumFees, totalJzFee, xStdFeeList);
            }


            // If jzList was not emptied, these queries take only non-building units, because
            // building units were already priced by CalculateFee.
            var nAfxGrRs = XFbfxList?.FindAll(a => jzList.FindIndex(c => c.Equals(a.Pid)) == -1)
            .GroupBy(g => g.Pid).Select(group => new Tuple<long, double>(group.Key, group.Sum(g => ToDoubleOrZero(g.SelfRegistrationFee) + ToDoubleOrZero(g.SelfProcedureFee)))).ToList();
            var nAfxJxRs = XTecList?.FindAll(a => jzList.FindIndex(c => c.Equals(a.Pid)) == -1)
                .GroupBy(g => g.Pid).Select(group => new Tuple<long, double>(group.Key, group.Sum(g => ToDoubleOrZero(g.SelfRegistrationFee) + ToDoubleOrZero(g.SelfProcedureFee)))).ToList();
            double sumAfHlFee = 0.00;
            double sumAfSyCqFee = 0.00;
            if (nAfxGrRs != null)
            {
                foreach (var item in nAfxGrRs)
                {
                    var pid = item.Item1;

                    var stdfee = xStdFeeList?.Where(w => w.Pid == pid
                    && w.Mark.Contains(DefineMarkCode.AqwmfStdf)).FirstOrDefault();

                    double tfrate;

                    if (stdfee == null)
                    {
                        tfrate = 0.00;
                    }
                    else
                    {
                        tfrate = ToDoubleOrZero(stdfee?.FixedFee);
                    }


                    // The rate is a percentage: a unit total of 200,000 at a FixedFee of 2.5 adds
                    // 200,000 × 2.5 / 100 = 5,000. A unit without a matching rate record adds
                    // zero.
                    sumAfHlFee += ToDoubleOrZero(item.Item2) * tfrate / 100;
                }
            }
            if (nAfxJxRs != null)
            {
                foreach (var item in nAfxJxRs)
                {
                    var pid = item.Item1;

                    var stdfee = xStdFeeList?.Where(w => w.Pid == pid
                    && w.Mark.Contains(DefineMarkCode.AqwmfStdf)).FirstOrDefault();

                    double tfrate;

                    if (stdfee == null)
                    {
                        tfrate = 0.00;
                    }
                    else
                    {
                        tfrate = ToDoubleOrZero(stdfee?.FixedFee);
                    }


                    sumAfSyCqFee += ToDoubleOrZero(item.Item2) * tfrate / 100;
                }
            }

            // Only the sum of the two per-unit parts is rounded to DoubleDecimal; the banded part
            // from CalculateFee was added unrounded.
            calueJzValue += GetFormatDoubleValue(sumAfHlFee + sumAfSyCqFee, DoubleDecimal);

            var tplHj = OTecList?.Sum(g => ToDoubleOrZero(g.SelfRegistrationFee) + ToDoubleOrZero(g.SelfProcedureFee));

            double zthlrate = 0.00;

            var FeeItemList = SqliteZbQdDbHelper?.DataListFromTable<OstdFeeRecord>()?.ToList();

            // Mark is matched by exact string equality here, while the per-unit rate lookups use
            // Contains.
            var zcFeeItem = FeeItemList.Where(w => w.Mark.ToString() == DefineMarkCode.ZtaqwmStdf)
                .FirstOrDefault();

            // A missing project-level rate record is a hard error, not a failed check.
            if (zcFeeItem == null)
            {
                throw new Exception("缺少对应的费用项" + DefineMarkCode.ZtaqwmStdf);
            }

            // The whole-project part is the OTecList total × FixedFee / 100, rounded to
            // DoubleDecimal.
            zthlrate = GetFormatDoubleValue(ToDoubleOrZero(tplHj) * ToDoubleOrZero(zcFeeItem?.FixedFee) / 100.00, DoubleDecimal);



            double calueValue = calueJzValue + zthlrate;

            CalueValue = DoubletoString(calueValue);

            //如果图中值大于计算值 则不报错
            if (ToDoubleOrZero(entry.SelfPay) > calueValue)
                return false;
            else
                Result = Math.Abs(ToDoubleOrZero(entry.SelfPay) - calueValue) > DoubleRange;


            return Result;
        }

        /// <summary>
        /// 计算安全防护文明措施费
        /// </summary>
        /// <param name="unitSumFees"></param>
        /// <param name="totalJzFee"></param>
        /// <param name="xStdFeeList"></param>
        /// <returns></returns>
        private double CalculateFee(List<UnitSumFee> unitSumFees, double totalJzFee, List<StandardFeeType2> xStdFeeList)
        {
            // Every unit's total is split across the bands in proportion to its share of
            // totalJzFee, and the unit's own rate is then applied to each band.
            double Result = 0;

            // Example: totalJzFee 10,000,000 and a unit Sum of 4,000,000 at rate 3 give jl =
            // 2,000,000 and other = 2,000,000. The result is 60,000 + 2,000,000 × 0.9 × 3 / 100 =
            // 54,000, so 114,000 in total.
            if (totalJzFee > 5000000 && totalJzFee <= 20000000)
            {
                foreach (var item in unitSumFees)
                {
                    var pid = item.Pid;

                    var stdfee = xStdFeeList?.Where(w => w.Pid == pid
                        && w.Mark.Contains(DefineMarkCode.AqwmfStdf)).FirstOrDefault();
                    double tfrate;
                    if (stdfee == null)
                    {
                        tfrate = 0.00;
                    }
                    else
                    {
                        tfrate = ToDoubleOrZero(stdfee?.FixedFee);
                    }
                    var jl = 5000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var other = ToDoubleOrZero(item.Sum) - jl;

                    Result += jl * tfrate / 100;
                    Result += other * 0.9 * tfrate / 100;
                }
            }
            else if (totalJzFee > 20000000 && totalJzFee <= 50000000)
            {
                foreach (var item in unitSumFees)
                {
                    var pid = item.Pid;
                    var stdfee = xStdFeeList
                        ?.Where(w => w.Pid == pid
                        && w.Mark.Contains(DefineMarkCode.AqwmfStdf)).FirstOrDefault();


                    double tfrate;
                    if (stdfee == null)
                    {
                        tfrate = 0.00;
                    }
                    else
                    {
                        tfrate = ToDoubleOrZero(stdfee?.FixedFee);
                    }
                    var jl1 = 5000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var jl2 = 15000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var other = ToDoubleOrZero(item.Sum) - jl1 - jl2;
                    Result += jl1 * tfrate / 100;
                    Result += jl2 * 0.9 * tfrate / 100;
                    Result += other * 0.8 * tfrate / 100;

                }
            }
            else if (totalJzFee > 50000000)
            {
                foreach (var item in unitSumFees)
                {
                    var pid = item.Pid;

                    var stdfee = xStdFeeList?.Where(w => w.Pid == pid
                        && w.Mark.Contains(DefineMarkCode.AqwmfStdf)).FirstOrDefault();

                    double tfrate;
                    if (stdfee == null)
                    {
                        tfrate = 0.00;
                    }
                    else
                    {
                        tfrate = ToDoubleOrZero(stdfee?.FixedFee);
                    }
                    var jl1 = 5000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var jl2 = 15000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var jl3 = 30000000 * ToDoubleOrZero(item.Sum) / totalJzFee;
                    var other = ToDoubleOrZero(item.Sum) - jl1 - jl2 - jl3;
                    Result += jl1 * tfrate / 100;
                    Result += jl2 * 0.9 * tfrate / 100;
                    Result += jl3 * 0.8 * tfrate / 100;
                    Result += other * 0.7 * tfrate / 100;
                }
            }
            // A totalJzFee at or below 5,000,000 matches no band and returns 0; the caller only
            // calls this above that limit.
            return Result;
        }
        /// <summary>
        /// This value is set as a side effect of CheckInfo, so it is stale or null until CheckInfo
        /// has run on this instance.
        /// </summary>
        public string CalueValue { get; set; }
        public override string CaluValue(object obj)
        {
            return CalueValue;
        }

        public override string TendValue(object obj)
        {
            // This value is the declared figure the computed value was compared against.
            var entry = (OOrg)obj;
            return DoubletoString(ToDoubleOrZero(entry.SelfPay));
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // The entry is chosen by comparing its Mark with FeeMarkCode. If no entry matches, an
            // exception is thrown instead of the check being skipped.
            var entry = OOrgList?.FirstOrDefault(tt => tt.Mark == FeeMarkCode.ToString());
            if (entry == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            // A result row is added only when CheckInfo flags a mismatch. That call also fills
            // CalueValue, which StdValue reads through CaluValue.
            if (!CheckInfo(entry))
                return;

            var add = new CheckResultData
            {
                CheckName = GetCheckName(),
                CheckDesc = CheckDesc,
                Code = entry.Code,
                Name = entry.Name,
                TendValue = TendValue(entry),
                StdValue = CaluValue(entry)
            };

            lst.Add(add);
        }

    }

    /// <summary>
    /// Mutable per-unit accumulator: Pid is the unit id, and Sum starts as the Fbfx total and has
    /// the Tec total added in place.
    /// </summary>
    public class UnitSumFee
    {
        public long Pid { get; set; }
        public double Sum { get; set; }
    }
}
