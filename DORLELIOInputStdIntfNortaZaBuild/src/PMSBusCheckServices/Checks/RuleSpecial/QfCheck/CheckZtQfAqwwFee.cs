/*
 * Checks one OaRecord, the first in OaList whose Mark equals FeeMarkCode, by comparing its SelfPay
 * with the SelfPay of the PrjAwhl record in OOrgList. A mismatch adds one CheckResultData, and a
 * match adds nothing. The comparison only runs when IsEquals(DefineMarkCode.PrjSumOrganize) holds.
 * CheckInfo stores the expected value in CalueValue, and CaluValue returns it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QfCheck
{
    public class CheckZtQfAqwwFee : CheckOFeeBase
    {
        public override bool CheckInfo(object obj)
        {
            bool result = false;
            if (IsEquals(DefineMarkCode.PrjSumOrganize))
            {
                OaRecord info = (OaRecord)obj;
                var unitWt = OOrgList?.Where(tt => DefineMarkCode.PrjAwhl.Equals(tt.Mark))?.FirstOrDefault();
                // A missing PrjAwhl record, or a null OOrgList, throws instead of letting the
                // check pass.
                if (unitWt == null)
                {
                    throw new Exception("缺少对应的费用项" + DefineMarkCode.PrjAwhl);
                }
                CalueValue = unitWt?.SelfPay.ToString();
                // Compared as text: SelfPay 120 against 120 adds nothing, while 120 against 100 is
                // flagged.
                result = info.SelfPay.ToString() != CalueValue;
            }
            return result;
        }


        public string CalueValue { set; get; }
        public override string CaluValue(object obj)
        {
            return CalueValue;
        }
        public override string TendValue(object obj)
        {
            OaRecord info = (OaRecord)obj;
            return DoubletoString(ToDoubleOrZero(info.SelfPay));
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Only the first record with this mark is checked. A null OaList or no match throws.
            var feeWt = OaList?.FirstOrDefault(tt => tt.Mark == FeeMarkCode.ToString());
            if (feeWt == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }

            // CheckInfo must run before CaluValue below, because it fills CalueValue.
            if (!CheckInfo(feeWt))
            {
                return;
            }

            var crd = new CheckResultData
            {
                CheckName = GetCheckName(),
                CheckDesc = CheckDesc,
                Code = feeWt.Code,
                Name = feeWt.Name,
                TendValue = TendValue(feeWt),
                StdValue = CaluValue(feeWt),


            };
            lst.Add(crd);
        }
    }
}
