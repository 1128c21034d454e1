/*
 * Holds a base class and one concrete check for OstdFeeRecord standards. DoCalu runs InitData,
 * which loads the base data and then OStdFee and OInfoList. DoCalu then lets DoCaluEx fill a new
 * list and stores it under the key "default". CheckZtStdFeeByMarkCode takes the first standard
 * whose Mark equals FeeMarkCode and reports it only when its fixed fee is negative.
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
    public class CheckZtStdFeeBase : CheckBaseCode
    {
        public override void InitData()
        {
            base.InitData();
            OStdFee = GetOStdFeeList();
            OInfoList = GetOInfoList();
        }

        /// <summary>
        /// Does nothing by default, so the base class alone stores an empty list under "default".
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }
        
        public override void DoCalu()
        {
            // The lists are reloaded on every run, so DoCaluEx always sees the current data.
            InitData();
            var lst = new List<CheckResultData>();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }


    }


    public class CheckZtStdFeeByMarkCode : CheckZtStdFeeBase
    {

        public CheckZtStdFeeByMarkCode() : base()
        {

        }

        /// <summary>
        /// The mark code chooses which standard record this instance checks.
        /// </summary>
        public CheckZtStdFeeByMarkCode(string markCode)
        {
            FeeMarkCode = markCode;
        }

        public override string TendValue(object obj)
        {
            OstdFeeRecord info = (OstdFeeRecord)obj;
            return info.FixedFee.ToString();
        }
        public override string CaluValue(object obj)
        {
            // A negative standard has nothing to compare against, so the standard column stays
            // empty.
            return string.Empty;
        }
        public override bool CheckInfo(object obj)
        {
            OstdFeeRecord info = (OstdFeeRecord)obj;
            // Only strictly negative fees fail: -0.5 is reported, 0 is not.
            return info.FixedFee < 0;
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {

            // Only the first record with this mark is checked. A null OStdFee or no match throws.
            var stdfee = OStdFee?.FirstOrDefault(tt => tt.Mark == FeeMarkCode.ToString());
            if (stdfee == null)
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            if (!CheckInfo(stdfee))
            {
                return;
            }

            var crd = new CheckResultData
            {
                CheckName = GetCheckName(),
                CheckDesc = CheckDesc,
                Code = stdfee.Code,
                Name = stdfee.Name,
                TendValue = stdfee.FixedFee.ToString(),
                StdValue = string.Empty,
            };

            lst.Add(crd);
        }
    }
}
