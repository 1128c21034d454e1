/*
 * Checks the info record selected by FeeMarkCode, whose stated value is held as text in Name. For
 * the bidder-price mark code it recomputes the price as the Single_Whole sum from QFeeList plus
 * the PrjSumOtherTotal sum from OFeeList, and flags a gap above DoubleRange. Other mark codes fall
 * through to the base CheckInfo. DoCaluEx follows the same order as the fee check: look up, check,
 * then record a result only on a mismatch.
 */
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.ZtFee
{
    public class CheckZtInfoByMarkCode:CheckOFeeBase
    {
        public string CalueValue { get; set; }
        public CheckZtInfoByMarkCode() {
            // Every instance is placed in Groups.All, whichever constructor is used.
            Group = Groups.All;
        }
        public CheckZtInfoByMarkCode(string markCode) {
            this.FeeMarkCode = markCode;
            Group = Groups.All;
        }

        public override string TendValue(object obj)
        {
            var model = (OInfo)obj;
            return model.Name;
        }

        public override string CaluValue(object obj)
        {
            return this.CalueValue;
        }

        public override bool CheckInfo(object obj)
        {
            var model = (OInfo)obj;
            if (model == null)
                return false;
            if (IsEquals(DefineMarkCode.PrjBidderPrice))
            {
                var singleWholeSum = ToDoubleOrZero(QFeeList?.Where(w => "Single_Whole".Equals(w.Mark)).Sum(s => ToDoubleOrZero(s.SelfPay)));

                var otherTotal = ToDoubleOrZero(OFeeList?.Where(w => DefineMarkCode.PrjSumOtherTotal.Equals(w.Mark)).Sum(s => ToDoubleOrZero(s.SelfPay)));

                var calcPrice = singleWholeSum + otherTotal;
                var statedPrice = 0D;
                // When parsing fails, TryParse sets statedPrice to 0. An empty or non-numeric Name
                // is then compared as 0 and flagged whenever calcPrice is farther than DoubleRange
                // from zero.
                double.TryParse(model.Name,out statedPrice);
                statedPrice = ToDoubleOrZero(statedPrice);
                // Stored unrounded, unlike the fee check, which rounds to DoubleDecimal first.
                this.CalueValue = DoubletoString(calcPrice);
                // The comparison is strict, so a gap exactly equal to DoubleRange passes.
                return Math.Abs(statedPrice - calcPrice) > DoubleRange;
            }
            // CalueValue is not assigned on this path, so CaluValue returns whatever an earlier
            // bidder-price call left, or null.
            return base.CheckInfo(obj);
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Looks in OInfoList, not OFeeList. The first matching Mark is used, and a missing
            // record throws.
            var item = this.OInfoList?.Where(w => w.Mark == this.FeeMarkCode).FirstOrDefault();
            if (item == null)
            {
                throw new Exception("缺少对应的检查项" + this.FeeMarkCode);
            }
            if (!CheckInfo(item))
                return;
            var checkRes = new CheckResultData()
            {
                CheckName = this.GetCheckName(),
                CheckDesc = CheckDesc
            };
            checkRes.Code = item.Code;
            checkRes.Name = item.Name;
            checkRes.TendValue = TendValue(item);
            checkRes.StdValue = CaluValue(item);
            lst.Add(checkRes);
        }
    }
}
