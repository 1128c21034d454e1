/*
 * Runs a standard-fee check: DoCalu loads QStdFeeList through InitData, lets DoCaluEx fill a fresh
 * list (it adds nothing here unless overridden), and stores that list under the "default" key.
 */
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.StdFeeCheck
{
    public class CheckDwStdFeeBase : CheckBaseCode
    {
        public override void InitData()
        {
            QStdFeeList = GetQStdFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }

        public override void DoCalu()
        {
            InitData();
            var list = new List<CheckResultData>();
            DoCaluEx(list);
            CheckResultData.Add("default", list);
        }
    }
}
