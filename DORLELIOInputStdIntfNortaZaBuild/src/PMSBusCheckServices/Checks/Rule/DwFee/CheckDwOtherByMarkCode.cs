/*
 * Checks QOther rows of one mark against a value taken from another list of the same unit, matched
 * by Pid. DoCaluEx selects the QOther rows marked FeeMarkCode and reports those whose SelfPay
 * differs from the calculated value by more than DoubleRange. CheckInfo leaves that value in
 * CalueValue, and CaluValue returns it for the same row.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.DwFee
{
    /// <summary>
    /// 核对某个金额的费用
    /// </summary>
    public class CheckDwOtherByMarkCode : CheckQFeeBase
    {
        public CheckDwOtherByMarkCode()
        {

        }

        public CheckDwOtherByMarkCode(string markCode)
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
            QOther other = obj as QOther;
            return DoubletoString(ToDoubleOrZero(other.SelfPay));
        }

        /// <summary>
        /// 检查信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CheckInfo(object obj)
        {
            QOther info = obj as QOther;
            long monid = info.Pid;
            double CalValue = 0.0;
            // The mark is compared directly with Equals here; marks other than these two leave
            // CalValue at 0.
            if (FeeMarkCode.Equals(DefineMarkCode.SingleJrg))
            {
                // Only the first QRgLimitedList row of this unit with the sum mark is used, not a
                // total of all such rows.
                CalValue = ToDoubleOrZero(QRgLimitedList?.Where(tt => tt.Pid == monid && DefineMarkCode.SingleSumTotal.Equals(tt.Mark)).FirstOrDefault()?.SelfPay);
            }
            else if (FeeMarkCode.Equals(DefineMarkCode.SingleServerFee))
            {
                CalValue = ToDoubleOrZero(QServerFeeList?.Where(tt => tt.Pid == monid).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            // The value is formatted with DoubleDecimal before it is both stored and compared, so
            // the reported standard value is the one that was tested.
            CalValue = GetFormatDoubleValue(CalValue, DoubleDecimal);
            CalueValue = DoubletoString(CalValue);
            return Math.Abs(CalValue - ToDoubleOrZero(info.SelfPay)) > DoubleRange;
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // An empty match adds nothing; only a null QOtherList throws.
            var result = QOtherList?.Where(tt => tt.Mark == FeeMarkCode.ToString())?.ToList();
            if (result == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }

            lst.AddRange(result.Where(item => CheckInfo(item)).Select(item => new CheckResultData()
            {
                Name = item.Name,
                Code = item.Code,
                TendValue = TendValue(item),
                StdValue = CaluValue(item),
                CheckName = GetCheckName(item.Pid),
                CheckDesc = CheckDesc
            }));
        }
    }
}
