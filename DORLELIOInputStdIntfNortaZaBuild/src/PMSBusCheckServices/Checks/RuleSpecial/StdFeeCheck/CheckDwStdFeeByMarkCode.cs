/*
 * Reports every StandardFeeType in QStdFeeList whose Mark equals FeeMarkCode and whose fixed fee
 * is negative. Each such row becomes one CheckResultData, with the raw fee as TendValue and an
 * empty StdValue. The parameterless constructor leaves FeeMarkCode as the base sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.StdFeeCheck
{
    public class CheckDwStdFeeByMarkCode : CheckDwStdFeeBase
    {

        public CheckDwStdFeeByMarkCode() : base()
        {

        }

        public CheckDwStdFeeByMarkCode(string markCode)
        {
            FeeMarkCode = markCode;
        }

        public override bool CheckInfo(object obj)
        {
            StandardFeeType info = (StandardFeeType)obj;
            // Only strictly negative fees fail: -1 is reported, 0 is not.
            return info.FixedFee < 0;
        }


        public override void DoCaluEx(List<CheckResultData> lst)
        {
            var stdfee = QStdFeeList?.Where(tt => tt.Mark == FeeMarkCode.ToString())?.Where(x => CheckInfo(x))?.ToList();
            // This is null only when QStdFeeList is null. No matching or negative rows give an
            // empty list and no results, not an exception.
            if (stdfee == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            lst.AddRange(stdfee.Select(item =>
            {
                CheckResultData crd = new CheckResultData
                {
                    CheckName = GetCheckName(item.Pid),
                    CheckDesc = CheckDesc,
                    Name = item.Name,
                    Code = item.Code,
                    TendValue = item.FixedFee.ToString(),
                    StdValue = string.Empty
                };
                return crd;
            }));
        }
    }
}
