/*
 * Checks fee rows of one mark against a value recomputed from other fee lists of the same unit,
 * matched by Pid. DoCaluEx picks the QFeeList rows whose Mark equals FeeMarkCode and runs
 * CheckInfo on each. It turns the rows whose SelfPay differs from the recomputed value by more
 * than DoubleRange into CheckResultData. CheckInfo stores the recomputed value as text in
 * CalueValue, and CaluValue then returns it as the standard value, so the two must be called in
 * that order for the same row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.DwFee
{
    /// <summary>
    /// 核对某个金额的费用
    /// </summary>
    public class CheckDwFeeByMarkCode : CheckQFeeBase
    {
        public CheckDwFeeByMarkCode()
        {
        }

        /// <summary>
        /// The mark passed here selects which branch of CheckInfo applies and which rows DoCaluEx
        /// checks.
        /// </summary>
        public CheckDwFeeByMarkCode(string markCode)
        {
            FeeMarkCode = markCode;
        }

        /// <summary>
        /// 计算后的值，用一个格式
        /// </summary>
        public string CalueValue { get; set; }

        public override string CaluValue(object obj)
        {
            return CalueValue;
        }

        public override string TendValue(object obj)
        {
            FeeType qFee = obj as FeeType;
            return DoubletoString(ToDoubleOrZero(qFee.SelfPay));
        }

        /// <summary>
        /// 检查信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CheckInfo(object obj)
        {
            FeeType info = obj as FeeType;
            long monid = info.Pid;
            double CalValue = 0.0;
            // Each Single mark is checked against the SelfPay sum of XFeeList rows in the same
            // unit that carry the matching Unit mark; if no branch matches, CalValue stays 0 and
            // the row is compared against zero.
            if (IsEquals(DefineMarkCode.SingleSectionTotal))
            {
                CalValue = ToDoubleOrZero(XFeeList?.Where(tt => tt.Pid == monid && DefineMarkCode.UnitSectionTotal.Equals(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.SingleOrganize))
            {
                CalValue = ToDoubleOrZero(XFeeList?.Where(tt => tt.Pid == monid && DefineMarkCode.UnitOrganize.Equals(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.SingleTechnology))
            {
                CalValue = ToDoubleOrZero(XFeeList?.Where(tt => tt.Pid == monid && DefineMarkCode.UnitTechnology.Equals(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.SingleMeasuer))
            {
                CalValue = ToDoubleOrZero(XFeeList?.Where(tt => tt.Pid == monid && DefineMarkCode.UnitMeasuer.Equals(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.SingleOther))
            {

                // A non-empty Jsjs replaces the default expression; the expression is split on '+'
                // and the resulting keys are the marks whose rows are summed.
                string strProgram = !string.IsNullOrEmpty(Jsjs) ? Jsjs : DefineMarkCode.SingleOtherCaluExpression;
                Dictionary<string, string> dicOther = StringToDictionary(strProgram, '+');
                // Other fees are summed across the QOther rows of this unit with a listed mark.
                CalValue = ToDoubleOrZero(QOtherList?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && dicOther.ContainsKey(tt.Mark) && tt.Pid == monid).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.SingleTax))
            {
                string strProgram = !string.IsNullOrEmpty(Jsjs) ? Jsjs : DefineMarkCode.SingleTaxCaluExpression;
                Dictionary<string, string> dicTax = StringToDictionary(strProgram, '+');
                double TfValue = ToDoubleOrZero(QFeeList?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && dicTax.ContainsKey(tt.Mark) && tt.Pid.Equals(monid)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));

                // The tax rate is the FixedFee of the first row in this unit marked as tax,
                // treated as a percentage: a base of 1000 with rate 9 gives 1000 * 9 / 100 = 90.
                double taxRate = ToDoubleOrZero(QFeeList?.Where(tt => tt.Pid == monid && DefineMarkCode.SingleTax.Equals(tt.Mark)).FirstOrDefault()?.FixedFee);

                CalValue = TfValue * ToDoubleOrZero(taxRate) / 100;
            }
            else if (IsEquals(DefineMarkCode.SingleTotal))
            {
                string strProgram = !string.IsNullOrEmpty(Jsjs) ? Jsjs : DefineMarkCode.SingleTotalCaluExpression;
                Dictionary<string, string> dicTotal = StringToDictionary(strProgram, '+');
                CalValue = ToDoubleOrZero(QFeeList?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && dicTotal.ContainsKey(tt.Mark) && tt.Pid == monid).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            CalueValue = DoubletoString(CalValue);
            // Returns true, meaning the row is reported, only when the gap exceeds DoubleRange; a
            // gap exactly equal to it passes.
            return Math.Abs(ToDoubleOrZero(info.SelfPay) - CalValue) > DoubleRange;
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Only a null QFeeList triggers the exception; a list with no rows of this mark yields
            // an empty result and adds nothing.
            var result = QFeeList?.Where(tt => tt.Mark == FeeMarkCode)?.ToList();
            if (result == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            // Where and Select run item by item during AddRange, so CaluValue reads the CalueValue
            // that CheckInfo has just written for the same row.
            lst.AddRange(result.Where(item => CheckInfo(item)).Select(item => new CheckResultData()
            {
                Name = item.Name,
                Code = item.Code,
                TendValue = TendValue(item),
                StdValue = CaluValue(item),
                CheckName = GetCheckName(item.Pid),
                CheckDesc=CheckDesc
            }));
        }
    }
}
