/*
 * Flags organisation fee rows whose self-paid amount differs from a value recomputed from fee
 * items. For each XOrg whose Mark equals FeeMarkCode, CheckInfo sums the SelfPay of matching
 * XFeeList entries, applies FixedFee as a percentage, rounds the result and stores it in
 * CalueValue. DoCaluEx reports the rows that fail. CaluValue only returns the value stored by the
 * latest CheckInfo call, so it must follow CheckInfo on the same row.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.Org
{
    public class CheckOrgFeeByMarkCode : CheckXFeeBase
    {
        public CheckOrgFeeByMarkCode() { this.Group = Groups.SingleItem; }
        public CheckOrgFeeByMarkCode(string markCode) 
        {
            this.Group = Groups.SingleItem;
            this.FeeMarkCode = markCode;
        }

        public string CalueValue { get; set; }
        public override bool CheckInfo(object obj)
        {
            XOrg entity = (XOrg)obj;
            if (entity == null) return false;
            long moduleId = entity.Mid; long sectionId = entity.Pid;

            double ifee = 0d;

            double ffee =this.ToDoubleOrZero(entity.FixedFee);

            // Only fee items in the same Mid and Pid with either unit work-fee mark count; when
            // none match, the sum is 0.
            double sfee = this.ToDoubleOrZero(this.XFeeList?.Where(tt => tt.Mid.Equals(moduleId) && tt.Pid.Equals(sectionId) && 
            (DefineMarkCode.UnitSectionWorkFee.Equals(tt.Mark) || DefineMarkCode.UnitTecWorkFee.Equals(tt.Mark))
            ).Sum(tt => this.ToDoubleOrZero(tt.SelfPay)));

            // Example: sfee 2000 and ffee 5 give 2000*5/100 = 100, rounded to DoubleDecimal
            // places.
            ifee = this.GetFormatDoubleValue(sfee*ffee/100d, this.DoubleDecimal);

            this.CalueValue = this.DoubletoString(ifee);

            // True means mismatch: the gap must strictly exceed DoubleRange, so 100 against 100.5
            // with range 1 passes.
            return Math.Abs(ifee - this.ToDoubleOrZero(entity.SelfPay)) - this.DoubleRange > 0d;
        }

        public override string TendValue(object obj)
        {
            XOrg xorg = (XOrg)obj;
            return this.DoubletoString(ToDoubleOrZero(xorg.SelfPay));
        }

        public override string CaluValue(object obj)
        {
            return this.CalueValue;
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Only a null XOrgList throws; no matching rows simply add nothing.
            List<XOrg> lt = this.XOrgList?.Where(t => !string.IsNullOrEmpty(t.Mark) && t.Mark.Equals(this.FeeMarkCode))?.ToList();
            if (lt == null)
            {
                throw new Exception($"缺少对应的检查项{this.FeeMarkCode}");
            }
            // LINQ streams each item through Where then Select, so CheckInfo sets CalueValue just
            // before CaluValue reads it for that same item.
            lst.AddRange(lt.Select(item => new { item, MId = item.Mid }).Select(a => new { a, PId = a.item.Pid }).Where(a => CheckInfo(a.a.item))
                .Select(a => new CheckResultData()
                {
                    CheckName = GetCheckName(a.a.item.Mid, a.a.item.Pid),
                    CheckDesc = this.CheckDesc, Code = a.a.item.Code, Name = a.a.item.Name,
                    TendValue = this.TendValue(a.a.item), StdValue = this.CaluValue(a.a.item)
                }));
        }


    }
}
