using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZcbUpSpBelowZero : CheckBaseCode
    {
        /// <summary>
        /// Holds the rows loaded by InitData; DoCaluEx loops over it directly, so it must be set
        /// before DoCaluEx runs.
        /// </summary>
        public List<XServerFee> DicTbXRgLimited
        {
            get;set;
        }

        public List<XServerFee> GetZljFeeList()
        {
            // A missing helper or a null table makes result null, so the method returns an empty
            // list instead of null.
            var result = SqliteDbHelper?.DataListFromTable<XServerFee>()?.ToList();
            return result ?? new List<XServerFee>();
        }

        public override void InitData()
        {
            base.InitData();

            // Clearing the previous list before replacing it also empties it for any caller still
            // holding that reference.
            DicTbXRgLimited?.Clear();

            DicTbXRgLimited = GetZljFeeList();
        }


        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var dc in DicTbXRgLimited)
            {
                //上浮
                if (ToDoubleOrZero(dc.UpperLimit) < 0)
                {
                    var result = new CheckResultData() { CheckName = GetCheckName(dc.Mid, dc.Pid) };

                    result.CheckDesc = CheckDesc ?? "";
                    result.Code = string.Empty;
                    result.Name = dc.Name;
                    result.TendValue = ToDoubleOrZero(dc.UpperLimit).ToString(CultureInfo.InvariantCulture);
                    result.StdValue = string.Empty;
                    lst.Add(result);
                }

                if (ToDoubleOrZero(dc.SelfPay) < 0)
                {
                    var result = new CheckResultData() { CheckName = GetCheckName(dc.Mid, dc.Pid) };

                    result.CheckDesc = CheckDesc ?? "";
                    result.Code = string.Empty;
                    result.Name = dc.Name;
                    result.TendValue = ToDoubleOrZero(dc.SelfPay).ToString(CultureInfo.InvariantCulture);
                    result.StdValue = string.Empty;
                    lst.Add(result);
                }
            }
        }

        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
