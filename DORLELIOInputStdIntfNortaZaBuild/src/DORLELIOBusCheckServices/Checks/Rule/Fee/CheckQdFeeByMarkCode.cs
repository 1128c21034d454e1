/*
 * Recomputes a summary fee line from its component rows and flags the line when its stated SelfPay
 * differs from the recomputed amount. DoCaluEx picks the XFeeList rows whose Mark equals
 * FeeMarkCode, runs CheckInfo on each, and turns every flagged row into a CheckResultData.
 * CheckInfo chooses how to sum by the mark code, restricts each source list to rows with the
 * checked row's Mid and Pid, and stores the rounded result in CalueValue. CaluValue only returns
 * that stored string, so it must be read right after CheckInfo for the same row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.Rule.Fee
{
    /// <summary>
    /// 清单费用按标记识别检查
    /// </summary>
    public class CheckQdFeeByMarkCode : CheckXFeeBase
    {
        public CheckQdFeeByMarkCode()
        {
            this.Group = Groups.SingleItem;
        }
        /// <summary>
        /// Used when the check is built for one mark code; the parameterless form does not assign
        /// FeeMarkCode.
        /// </summary>
        public CheckQdFeeByMarkCode(string markCode)
        {
            this.Group = Groups.SingleItem;
            this.FeeMarkCode = markCode;
        }

        /// <summary>
        /// Holds the last value computed by CheckInfo as text; each call overwrites it and
        /// CaluValue reads it back.
        /// </summary>
        public string CalueValue { get; set; }
        /// <summary>
        /// Returns true when the row fails, meaning the recomputed amount differs from the stated
        /// SelfPay by more than the allowed tolerance.
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            var xFeeItem = (FeeRow)obj;
            // A null row yields false, so it is never reported and CalueValue keeps the previous
            // row's value.
            if (xFeeItem == null)
            {
                return false;//验证的是费用详细，大章的就直接返回就好了                 
            }
            // Mid and Pid together pick out the same project part in every list, so components
            // from other parts are never summed.
            var mid = xFeeItem.Mid;
            var pid = xFeeItem.Pid;
            // If the mark matches none of the branches below, dSum stays 0 and the stated amount
            // is compared with zero.
            double dSum = 0;
            // Labour fee is computed per row as (RegistrationFee + ProcedureFee) * Amount; for
            // example 20 and 5 with Amount 4 give 100.
            if (IsEquals(DefineMarkCode.UnitSectionWorkFee))
            {
                //获取单位基层基地人工费
                dSum = ToDoubleOrZero(XFbfxList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).Sum(s => ToDoubleOrZero(s.RegistrationFee) * ToDoubleOrZero(s.Amount) + ToDoubleOrZero(s.ProcedureFee) * ToDoubleOrZero(s.Amount)));
            }
            else if (IsEquals(DefineMarkCode.UnitTecWorkFee))
            {
                ///获取单位推广人工费
                dSum = ToDoubleOrZero(this.XTecList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).Sum(s => ToDoubleOrZero(s.RegistrationFee) * ToDoubleOrZero(s.Amount) + ToDoubleOrZero(s.ProcedureFee) * ToDoubleOrZero(s.Amount)));
            }
            else if (IsEquals(DefineMarkCode.UnitSectionTotal))
            {
                //基层基地
                dSum = ToDoubleOrZero(this.XFbfxList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).Sum(s => ToDoubleOrZero(s.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.UnitTechnology))
            {
                //推广科技费
                dSum = ToDoubleOrZero(this.XTecList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).Sum(s => ToDoubleOrZero(s.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.UnitFourFee))  //环境项目
            {
                //保温费、冬雨季、环境保护费
                dSum = ToDoubleOrZero(this.XOrgList?.FirstOrDefault(w => w.Mid.Equals(mid) && w.Pid.Equals(pid) && DefineMarkCode.UnitOrgEnvironment.Equals(w.Mark))?.SelfPay);
            }
            else if (IsEquals(DefineMarkCode.UnitOrganize))
            {
                // A non-empty Jsjs replaces the default expression, so the marks that are summed
                // can be changed per check.
                var calc = !string.IsNullOrEmpty(this.Jsjs)
                    ? this.Jsjs
                    : DefineMarkCode.UnitOrgCaluExpression;
                //文明施工、临时设施、安全措施费、工具器具值、生产工具用具、检验试验、特殊工程、垂直运输、超高
                var dicOrgCode = StringToDictionary(calc, '+');
                var lstOrgs = this.XOrgList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).ToList();
                // Only rows with a non-empty Mark that is a key of the dictionary built from the
                // expression are summed; other rows are ignored.
                dSum = ToDoubleOrZero(lstOrgs?.Where(tt => (!(string.IsNullOrEmpty(tt.Mark))) && dicOrgCode.ContainsKey(tt.Mark))
                            .Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.UnitRuleFee))
            {
                ///计算
                var calc = !string.IsNullOrEmpty(this.Jsjs)
                    ? this.Jsjs
                    : DefineMarkCode.UnitRuleFeeCaluExpression;
                var dicRuleCode = StringToDictionary(calc, '+');

                var listXFee = this.XFeeList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).ToList();
                // Both rate tables are read in full from their databases on every call and then
                // filtered in memory; a missing helper leaves the rate null.
                var assistXFee = SqliteZbQdDbHelper?.DataListFromTable<FeeRow>()?.ToList();//部颁指标
                var manXfees = SqliteDbHelper?.DataListFromTable<FeeRow>()?.ToList();//人工机械指标
                //获取规则相关的费用总额
                var sumAssistFee = ToDoubleOrZero(listXFee?.Where(tt => (!(string.IsNullOrEmpty(tt.Mark))) && dicRuleCode.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
                // The rate is the FixedFee of the first row marked as a rule fee with the same Mid
                // and Pid, and it is used as a percentage.
                var fPriceRate = ToDoubleOrZero(assistXFee?.Where(w => DefineMarkCode.UnitRuleFee.Equals(w.Mark) && w.Mid.Equals(mid))
                            .FirstOrDefault(w => w.Pid.Equals(pid))?.FixedFee);

                //人工机械费用系数
                var fZcZj = ToDoubleOrZero(manXfees?.Where(w => DefineMarkCode.UnitRuleFee.Equals(w.Mark) && w.Mid.Equals(mid))
                            .FirstOrDefault(w => w.Pid.Equals(pid))?.FixedFee);
                // Example: components summing to 10000 with a rate of 3.5 give 350.
                dSum = ToDoubleOrZero(sumAssistFee) * ToDoubleOrZero(fPriceRate) / 100;
                dSum = GetFormatDoubleValue(dSum, this.DoubleDecimal);
                this.CalueValue = DoubletoString(dSum);
                // Rule fees pass if they match either rate table. The stated amount is first
                // compared with the departmental-rate result, and if it lies within 0.5 of it
                // the line passes. Otherwise it must lie within 0.5 of the
                // labour/machine-rate result. The 0.5 band is fixed here and does not use
                // DoubleRange.
                if (Math.Abs(ToDoubleOrZero(xFeeItem.SelfPay) - dSum) > 0.500001)
                {
                    // With a labour/machine rate of 3.52 the same 10000 gives 352, so a stated 352
                    // passes here even though it misses 350.
                    dSum = ToDoubleOrZero(sumAssistFee) * ToDoubleOrZero(fZcZj) / 100;
                    dSum = GetFormatDoubleValue(dSum, this.DoubleDecimal);
                    this.CalueValue = DoubletoString(dSum);
                    // CalueValue now holds the second result, which is what a report shows for a
                    // failing rule fee.
                    return (Math.Abs(ToDoubleOrZero(xFeeItem.SelfPay) - ToDoubleOrZero(dSum)) > 0.500001);
                }
                // Reached only when the stated amount lies within 0.5 of the first result, so
                // CalueValue keeps the departmental-rate value.
                return false;
            }
            else if (IsEquals(DefineMarkCode.UnitTotal))
            {
                //获取工程总造价
                var calc = !string.IsNullOrEmpty(this.Jsjs) ? this.Jsjs : DefineMarkCode.UnitTotalCaluExpression;
                var dicTotalCode = StringToDictionary(calc, '+');

                // The total sums the SelfPay of this part's fee rows whose marks appear in the
                // expression, rather than recomputing each component.
                var lstTXFee = this.XFeeList?.Where(w => w.Mid.Equals(mid) && w.Pid.Equals(pid)).ToList();
                //建安费=分部分项+措施项目+其他项目+基层基地+推广科技费+规费+税金
                dSum = ToDoubleOrZero(lstTXFee?.Where(tt => !(string.IsNullOrEmpty(tt.Mark)) && dicTotalCode.ContainsKey(tt.Mark))
                            .Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            // Rounding to DoubleDecimal happens before the comparison, so the tolerance applies to
            // the rounded value.
            dSum = GetFormatDoubleValue(dSum, this.DoubleDecimal);
            this.CalueValue = DoubletoString(dSum);
            // Only a difference strictly greater than DoubleRange fails; a difference exactly
            // equal to it passes.
            return Math.Abs(dSum - ToDoubleOrZero(xFeeItem.SelfPay)) > this.DoubleRange;
        }

        public override string CaluValue(object obj)
        {
            return this.CalueValue;
        }

        public override string TendValue(object obj)
        {
            // The stated amount is the row's own SelfPay, passed through DoubletoString like the
            // computed value.
            var xfee = (FeeRow)obj;
            return DoubletoString(ToDoubleOrZero(xfee.SelfPay));
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // A null XFeeList makes xfees null and raises the exception below; an empty match set
            // adds nothing.
            var xfees = XFeeList?.Where(tt => tt.Mark == this.FeeMarkCode.ToString()).ToList();
            if (xfees == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            // Where and Select run per row as AddRange enumerates, so CaluValue reads the
            // CalueValue set by CheckInfo for that same row; the anonymous objects only carry the
            // row through.
            lst.AddRange(xfees.Select(item => new { item = item, item.Mid }). //取项目编号
                               Select(a => new { a, a.item.Pid }). //取项目编号
                               Where(a => this.CheckInfo(a.a.item)).
                               Select(a => new CheckResultData
                               {
                                   CheckName = this.GetCheckName(a.a.item.Mid, a.a.item.Pid),
                                   CheckDesc = this.CheckDesc, Code = a.a.item.Code,
                                   Name = a.a.item.Name,
                                   TendValue = TendValue(a.a.item),
                                   StdValue = CaluValue(a.a.item)
                               }));
        }
    }
}
