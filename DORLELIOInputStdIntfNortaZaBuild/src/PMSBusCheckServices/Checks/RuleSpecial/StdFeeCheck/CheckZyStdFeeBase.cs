/*
 * Holds a base class and one concrete check over StandardFeeType2 standards. InitData loads
 * XStdFeeList, DicMon and DicSing without calling base.InitData. DoCalu then runs DoCaluEx on a
 * new list and stores it under "default". CheckZyStdFeeByMarkCode reports every standard whose
 * Mark contains FeeMarkCode and whose fixed fee is negative, and names each by Mid and Pid.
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
    public class CheckZyStdFeeBase : CheckBaseCode
    {
        public override void InitData()
        {
            XStdFeeList = GetXStdFeeList();
            DicMon = GetMonList();
            DicSing = GetSingList();
        }

        /// <summary>
        /// Does nothing by default, so the base class alone stores an empty list under "default".
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }

        public override void DoCalu()
        {
            InitData();
            var lst = new List<CheckResultData>();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }


    }


    public class CheckZyStdFeeByMarkCode : CheckZyStdFeeBase
    {

        public CheckZyStdFeeByMarkCode() : base()
        {

        }

        public CheckZyStdFeeByMarkCode(string markCode)
        {
            FeeMarkCode = markCode;
        }




        public override bool CheckInfo(object obj)
        {
            StandardFeeType2 info = (StandardFeeType2)obj;
            // Only strictly negative fees fail, so zero is not reported.
            return info.FixedFee < 0;
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {

            // Contains, not equality, is used: a FeeMarkCode of "AB" also matches marks "ABC" and
            // "XAB". The result is null only when XStdFeeList is null, and no matches add nothing.
            var stdfee = XStdFeeList?.Where(tt => tt.Mark.Contains(FeeMarkCode))?.ToList();
            if (stdfee == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            foreach (var item in stdfee)
            {
                // Passing rows are skipped, so only negative fees become results.
                if (!CheckInfo(item))
                {
                    continue;
                }
                var crd = new CheckResultData
                {
                    CheckName = GetCheckName(item.Mid, item.Pid),
                    CheckDesc = CheckDesc,
                    Name = item.Name,
                    Code = item.Code,
                    TendValue = item.FixedFee.ToString(),
                    StdValue = string.Empty,
                };

                lst.Add(crd);
            }

        }
    }
}
