/*
 * Flags fee rows whose fixed fee differs from the stored standard fixed fee for the same Pid.
 * DoCaluEx filters QFeeList by FeeMarkCode, runs CheckInfo on each row, and turns each flagged row
 * into a CheckResultData. CheckInfo only compares when IsEquals(DefineMarkCode.SingleTax) holds;
 * otherwise no row is flagged. It also stores the standard value in CalueValue, which CaluValue
 * returns, so CaluValue must be read after CheckInfo for the same row.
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
    public class CheckDwQfFee : CheckQFeeBase
    {

        public override bool CheckInfo(object obj)
        {
            bool result = false;

            // The standard table is read again on every call, so each checked row costs one table
            // read.
            var stdFeeCollection = SqliteZbQdDbHelper?.DataListFromTable<StandardFeeType>()?.ToList();
            if (IsEquals(DefineMarkCode.SingleTax))
            {
                FeeType info = (FeeType)obj;
                // A standard matches only when its Mark equals Fee and its Pid equals the row's
                // Pid; with no match, stdFee and CalueValue are null.
                var stdFee = stdFeeCollection.Where(tt => tt.Mark.Equals(Fee) && tt.Pid == info.Pid)?.FirstOrDefault();
                CalueValue = stdFee?.FixedFee.ToString();
                // With no matching standard the right side is null while the left is a string, so
                // the row is always flagged.
                result = (info.FixedFee.ToString()) != (stdFee?.FixedFee.ToString());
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
            FeeType info = (FeeType)obj;
            return DoubletoString(ToDoubleOrZero(info.FixedFee));
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            var fee = QFeeList?.Where(tt => FeeMarkCode.Equals(tt.Mark))?.ToList();
            // This is null only when QFeeList is null; no matching rows give an empty list, no
            // exception and no results.
            if (fee == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            // AddRange enumerates at once, so for each row CheckInfo sets CalueValue right before
            // the selector reads it through CaluValue.
            lst.AddRange(fee.Where(item => CheckInfo(item)).Select(item =>
            {
                CheckResultData crd = new CheckResultData
                {
                    CheckName = GetCheckName(item.Pid),
                    CheckDesc = CheckDesc,
                    Name = item.Name,
                    Code = item.Code,
                    TendValue = TendValue(item),
                    StdValue = CaluValue(item)
                };
                return crd;
            }));


        }
    }
}
