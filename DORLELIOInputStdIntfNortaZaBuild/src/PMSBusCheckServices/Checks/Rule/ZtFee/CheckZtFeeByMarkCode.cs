/*
 * Compares a fee total stated in the record whose Mark equals FeeMarkCode with a total recomputed
 * from the fee, technical, organisation and other lists, using a different formula for each
 * supported mark code. DoCaluEx finds the record and calls CheckInfo. CheckInfo recomputes the
 * value, stores it as text in CalueValue and returns whether the two differ by more than
 * DoubleRange. Only on a mismatch does DoCaluEx build a CheckResultData, whose StdValue reads
 * CalueValue back through CaluValue. CaluValue therefore gives the right value only after
 * CheckInfo has run for the same record.
 */
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.ZtFee
{
    public class CheckZtFeeByMarkCode:CheckOFeeBase
    {
        /// <summary>
        /// Holds the recomputed value as text. Only CheckInfo writes it, so it is null or left over
        /// from a previous record until CheckInfo has run.
        /// </summary>
        public string CalueValue { get; set; }
        public CheckZtFeeByMarkCode() { }
        /// <summary>
        /// 检查9位编码规则的造价提取不一致(投标控制价，直接报价)
        /// </summary>
        public CheckZtFeeByMarkCode(string markCode, Groups group)
        {
            // FeeMarkCode chooses both the record DoCaluEx looks up and the branch CheckInfo
            // computes.
            this.FeeMarkCode = markCode;
            Group = group;
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // Takes the first OFeeList record whose Mark matches and ignores any later duplicates.
            // A null list also yields null here.
            var item = this.OFeeList?.Where(w => w.Mark == this.FeeMarkCode).FirstOrDefault();
            if (item == null)
            {
                // A missing record is raised as an exception rather than treated as a passed
                // check.
                throw new Exception("缺少对应的检查项" + this.FeeMarkCode);
            }
            // CheckInfo returns true only on a mismatch, so matching records add nothing to lst.
            if (!CheckInfo(item))
                return;
            var checkRes = new CheckResultData()
            {
                CheckName = this.GetCheckName(),
                CheckDesc = CheckDesc
            };
            checkRes.Code = item.Code;
            checkRes.Name = item.Name;
            checkRes.TendValue = TendValue(item);
            // Must come after CheckInfo, which set CalueValue for this item.
            checkRes.StdValue = CaluValue(item);
            lst.Add(checkRes);
        }


        public override string TendValue(object obj)
        {
            var model = (OfeeRecord)obj;
            // SelfPay is converted the same way CheckInfo converts it, so the reported tender
            // value is the figure that was compared.
            return DoubletoString(ToDoubleOrZero(model.SelfPay));
        }



        public override string CaluValue(object obj)
        {
            return this.CalueValue;
        }

        public override bool CheckInfo(object obj)
        {
            var model = (OfeeRecord)obj;
            if (model == null)
                return false;
            // Stays 0 when FeeMarkCode matches none of the branches, so any stated value farther
            // than DoubleRange from zero is then reported.
            var calcValue = 0D;
            var statedValue = ToDoubleOrZero(model.SelfPay);
            if (IsEquals(DefineMarkCode.PrjMonTotal))
            {
                //单价合计
                calcValue = ToDoubleOrZero(QFeeList?.Where(w => DefineMarkCode.SingleTotal.Equals(w.Mark)).Sum(s => ToDoubleOrZero(s.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.PrjTecWorkFee))
            {
                // Sums RegistrationFee × Amount over OTecList; for example, records of 12.5 × 4
                // and 10 × 2 give 70. The next two branches do the same with ProcedureFee and
                // ManagementFee.
                calcValue = ToDoubleOrZero(OTecList?.Sum(s => ToDoubleOrZero(s.RegistrationFee) * ToDoubleOrZero(s.Amount)));
            }
            else if (IsEquals(DefineMarkCode.PrjTecMachineFee))
            {
                calcValue = ToDoubleOrZero(OTecList?.Sum(s => ToDoubleOrZero(s.ProcedureFee) * ToDoubleOrZero(s.Amount)));
            }
            else if (IsEquals(DefineMarkCode.PrjTecManageFee))
            {
                calcValue = ToDoubleOrZero(OTecList?.Sum(s => ToDoubleOrZero(s.ManagementFee) * ToDoubleOrZero(s.Amount)));
            }
            //标化部分
            else if (IsEquals(DefineMarkCode.PrjSumOrg))
            {
                // A non-empty Jsjs replaces the default expression. StringToDictionary takes it
                // with '+' as separator, records without a Mark are skipped, and only records
                // whose Mark is a key are summed.
                var exp = string.IsNullOrEmpty(Jsjs) ? DefineMarkCode.PrjSumOrgCaluExpression : Jsjs;
                var dicOrg = StringToDictionary(exp, '+');
                calcValue = ToDoubleOrZero(OOrgList?.Where(tt => !string.IsNullOrEmpty(tt.Mark)).Where(tt => dicOrg.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.PrjSumTec))
            {
                calcValue = ToDoubleOrZero(OTecList?.Sum(s => ToDoubleOrZero(s.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.PrjSumWhole))
            {
                var exp = string.IsNullOrEmpty(Jsjs) ? DefineMarkCode.PrjSumWholeCaluExpression : Jsjs;
                var dicCsxm = StringToDictionary(exp, '+');
                calcValue = ToDoubleOrZero(OFeeList?.Where(tt => !string.IsNullOrEmpty(tt.Mark)).Where(tt => dicCsxm.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.PrjSumOther))
            {
                var exp = string.IsNullOrEmpty(Jsjs) ? DefineMarkCode.PrjSumOtherCaluExpression : Jsjs;
                var dicOther = StringToDictionary(exp, '+');
                calcValue = ToDoubleOrZero(OOtherList?.Where(tt => !string.IsNullOrEmpty(tt.Mark)).Where(tt => dicOther.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            else if (IsEquals(DefineMarkCode.PrjTax))
            {
                var exp = string.IsNullOrEmpty(Jsjs) ? DefineMarkCode.PrjTaxCaluExpression : Jsjs;
                var dicTax = StringToDictionary(exp, '+');
                calcValue = ToDoubleOrZero(OFeeList?.Where(tt => !string.IsNullOrEmpty(tt.Mark)).Where(tt => dicTax.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
                //税金
                var f = ToDoubleOrZero(model.FixedFee);
                // FixedFee acts as a percentage rate: a base of 1000 with FixedFee 9 gives 1000 ×
                // 9 / 100 = 90.
                calcValue = calcValue * f / 100;
            }
            else if (IsEquals(DefineMarkCode.PrjSumOtherTotal))
            {
                var exp = string.IsNullOrEmpty(Jsjs) ? DefineMarkCode.PrjSumOtherCaluExpression : Jsjs;
                var dicOtherTotal = StringToDictionary(exp, '+');
                calcValue = ToDoubleOrZero(OFeeList?.Where(tt => !string.IsNullOrEmpty(tt.Mark)).Where(tt => dicOtherTotal.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
            }
            // Rounding to DoubleDecimal happens before both the stored text and the comparison, so
            // the reported standard value is the one actually compared.
            calcValue = GetFormatDoubleValue(calcValue, DoubleDecimal);
            this.CalueValue = DoubletoString(calcValue);
            // True when the gap exceeds DoubleRange. For example, with calc 100.00, stated 100.05
            // and DoubleRange 0.01, 0.05 − 0.01 > 0 flags the record, while a gap exactly equal to
            // DoubleRange passes.
            return Math.Abs(calcValue - statedValue) - DoubleRange > 0;
        }
    }
}
