/*
 * Flags BillDivisionItem rows whose Type is 8 when their SelfRiskFee is null or below zero.
 * InitData loads those rows from SqliteDbHelper into DicZbXFbfx through ToDictionary. DoCaluEx
 * walks that dictionary and adds one CheckResultData per flagged row. DoCalu runs the two in that
 * order and stores the list under "default".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZhfBelowZero : CheckBaseCode
    {
        public Dictionary<string, BillDivisionItem> DicZbXFbfx
        {
            get; set;
        }

        public Dictionary<string, BillDivisionItem> GetZljFeeList()
        {
            // Only rows whose Type equals 8 are kept. A null helper or table leaves result null,
            // and ToDictionary turns that into an empty dictionary.
            var result = SqliteDbHelper?.DataListFromTable<BillDivisionItem>()?.Where(tt => tt.Type.Equals(8L))?.ToList();
            return ToDictionary(result);
        }

        private static Dictionary<string, BillDivisionItem> ToDictionary(List<BillDivisionItem> list)
        {
            if (list == null)
            {
                return new Dictionary<string, BillDivisionItem>();
            }

            var result = new Dictionary<string, BillDivisionItem>();

            foreach (var r in list)
            {
                // Keys are "Pid-Mid-Id", so every row of a unit has its own key and is checked.
                var key = string.Format("{0}-{1}-{2}", r.Pid, r.Mid, r.Id);
                // If two rows share Pid, Mid and Id, only the first is kept and later ones are
                // skipped without error.
                if (!result.ContainsKey(key))
                {
                    result.Add(key, r);
                }
            }

            return result;
        }

        public override void InitData()
        {
            base.InitData();

            // Clearing the old dictionary first also empties it for any caller still holding it.
            DicZbXFbfx?.Clear();

            DicZbXFbfx = GetZljFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var code in DicZbXFbfx.Keys)
            {
                var dc = DicZbXFbfx[code];
                // A null SelfRiskFee is reported on its own, with TendValue "null" and a CheckName
                // from GetCheckName. The else keeps such a row from reaching the negative test.
                if (dc.SelfRiskFee == null)
                {
                    lst.Add(new CheckResultData() { CheckName = GetCheckName(dc.Mid, dc.Pid), CheckDesc = "清单项目" + CheckDesc, Code = string.Empty, Name = dc.Name, TendValue = "null", StdValue = string.Empty });
                }
                else if (ToDoubleOrZero(dc.SelfRiskFee) < 0)
                {
                    // The test uses SelfRiskFee, and the value reported is SelfRiskFee.
                    lst.Add(new CheckResultData() { CheckName = "综合费小于零", CheckDesc = "清单项目" + CheckDesc, Code = string.Empty, Name = dc.Name, TendValue = ToDoubleOrZero(dc.SelfRiskFee).ToString(CultureInfo.InvariantCulture), StdValue = string.Empty });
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
