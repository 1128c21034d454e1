using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    ///     【技经】标单单项工程项目安全文明施工费费用汇总
    /// </summary>
    public class CheckDxAqwmfSum : CheckBaseCode
    {
        public List<FeeRow> UnitZbsetFees { get; set; }
        public List<FeeType> SingleZbsetFees { get; set; }
        public override void InitData()
        {
            base.InitData();
            SingleZbsetFees?.Clear();
            SingleZbsetFees = SqliteDbHelper.DataListFromTable<FeeType>()
                ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Single_Zbset")).ToList();
            UnitZbsetFees?.Clear();
            UnitZbsetFees = SqliteDbHelper.DataListFromTable<FeeRow>()
                ?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Unit_Zbset")).ToList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var x in SingleZbsetFees)
            {
                double d = 0;
                foreach (var f in UnitZbsetFees)
                {
                    // A unit fee belongs to a single project when its Mid equals the single
                    // project's Pid.
                    if (x.Pid.Equals(f.Mid))
                        d += ToDoubleOrZero(f.SelfPay);
                }

                if (Math.Abs(ToDoubleOrZero(d) - ToDoubleOrZero(x.Name)) > DoubleRange)
                {
                    var t = new CheckResultData
                    {
                        CheckName = GetCheckName(x.Pid),
                        CheckDesc = CheckDesc??"",
                        Code = string.Empty,
                        Name = string.Empty,
                        TendValue = x.Name,
                        StdValue = ToDoubleOrZero(d).ToString(CultureInfo.InvariantCulture)
                    };
                    lst.Add(t);
                }
            }
        }

        public override void DoCalu()
        {
            var resultLst = new List<CheckResultData>();
            // InitData must run first because both lists are iterated without null checks.
            InitData();

            DoCaluEx(resultLst);
            CheckResultData.Add("default", resultLst);
        }
    }
}
