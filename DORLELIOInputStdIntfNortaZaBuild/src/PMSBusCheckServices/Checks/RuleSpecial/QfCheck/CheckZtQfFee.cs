/*
 * Checks one OfeeRecord, the first in OFeeList whose Mark equals FeeMarkCode, against the
 * OstdFeeRecord standard whose Mark equals Fee. IsEquals chooses the rule. For PrjSumRuleFee a
 * record is flagged when its fixed fee is below the standard. For PrjTax it is flagged when the
 * two differ as text, and for any other case nothing is flagged. Both rules throw when the
 * standard is missing. Both format CalueValue with the same helpers as TendValue, so the two
 * result columns read alike. DoCaluEx adds at most one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QfCheck
{
    public class CheckZtQfFee : CheckOFeeBase
    {




        public override bool CheckInfo(object obj)
        {
            bool result = false;

            // The standard table is read on every call, before the branch, even when neither rule
            // applies.
            var stdList = SqliteZbQdDbHelper?.DataListFromTable<OstdFeeRecord>()?.ToList();

            if (IsEquals(DefineMarkCode.PrjSumRuleFee))
            {
                /*规费*/
                OfeeRecord info = (OfeeRecord)obj;

                var stdFee = stdList?.FirstOrDefault(tt => tt.Mark == Fee);
                if (stdFee == null)
                {
                    throw new Exception("标准费率缺失" + Fee);
                }
                CalueValue = DoubletoString(ToDoubleOrZero(stdFee.FixedFee));

                // Only a fee strictly below the standard is flagged: 0.5 against 0.6 is flagged,
                // while 0.6 or 0.7 is not. A null record or a null value on either side gives
                // false.
                result = (info?.FixedFee < stdFee?.FixedFee) && (info?.FixedFee != null && stdFee?.FixedFee != null);
            }
            else if (IsEquals(DefineMarkCode.PrjTax))
            {
                /*税金*/
                OfeeRecord info = (OfeeRecord)obj;
                var stdFee = stdList?.FirstOrDefault(tt => tt.Mark == Fee);
                if (stdFee == null)
                {
                    throw new Exception("标准费率缺失" + Fee);
                }
                CalueValue = DoubletoString(ToDoubleOrZero(stdFee.FixedFee));
                // For tax, any difference counts, higher or lower, because the two values are
                // compared as strings.
                result = (info.FixedFee.ToString()).Equals(stdFee.FixedFee.ToString()) == false;
            }
            return result;
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Only the first record with this mark is checked. A null OFeeList or no match throws.
            var fee = OFeeList?.FirstOrDefault(tt => tt.Mark == FeeMarkCode.ToString());
            if (fee == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }

            // A record that passes adds nothing. CheckInfo also fills CalueValue, which CaluValue
            // reads below.
            if (!CheckInfo(fee))
            {
                return;
            }

            var crd = new CheckResultData
            {
                CheckName = GetCheckName(),
                CheckDesc = CheckDesc,
                Code = fee.Code,
                Name = fee.Name,
                TendValue = TendValue(fee),
                StdValue = CaluValue(fee),
            };

            lst.Add(crd);
        }


        public string CalueValue { set; get; }

        public override string CaluValue(object obj)
        {
            return CalueValue;
        }

        public override string TendValue(object obj)
        {
            OfeeRecord info = (OfeeRecord)obj;
            return DoubletoString(ToDoubleOrZero(info.FixedFee));
        }
    }
}
