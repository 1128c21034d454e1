/*
 * Checks one fee row, chosen by FeeMarkCode, against a recomputed value. DoCaluEx finds the first
 * OaList row whose Mark equals FeeMarkCode and runs CheckInfo on it. Only when CheckInfo reports a
 * mismatch does it add a result with the row's SelfPay and the computed value. For the
 * PrjSumOrganize mark, CheckInfo sums SelfPay over the rows named in an expression and caches that
 * sum in CalueValue, which CaluValue returns. Any other mark goes to the base check.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule.ZtFee
{
    /// <summary>
    /// 工程投资--安全文明
    /// </summary>
    public class CheckZtAqwwByMarkCode : CheckOFeeBase
    {
        public CheckZtAqwwByMarkCode() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckZtAqwwByMarkCode(string markCode)
        {
            FeeMarkCode = markCode;
        }
        /// <summary>
        /// 求标准值
        /// </summary>
        public override string CaluValue(object obj)
        {
            return CalueValue;
        }
        /// <summary>
        /// 检查项目
        /// </summary>
        public override bool CheckInfo(object obj)
        {
            var oa = (OaRecord)obj;
            // A null row gives false, meaning no finding. An object of another type throws at the
            // cast above.
            if (oa==null)
            {
                return false;
            }
            double v=0;
            //如果为工程投资--安全文明施工费（工程总承包）
            if (DefineMarkCode.PrjSumOrganize.Equals(FeeMarkCode))
            {
                // Jsjs is used when it is non-empty; otherwise the default expression applies. The
                // expression is split on '+' into dictionary keys that are matched against each
                // row's Mark.
                var str = !string.IsNullOrEmpty(Jsjs) ? Jsjs : DefineMarkCode.PrjSumOrganizeCaluExpression;
                var dicSumOrg = StringToDictionary(str, '+');
                // Rows with an empty Mark are skipped. For example, with keys A and B and rows
                // A=10, B=5 and C=7, v is 15.
                v = ToDoubleOrZero(OaList?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && dicSumOrg.ContainsKey(tt.Mark)).Sum(tt => ToDoubleOrZero(tt.SelfPay)));
                CalueValue = DoubletoString(v);
                // Returns true, meaning a finding, only when the entered SelfPay differs from v by
                // more than DoubleRange. For example, 15.2 against 15 is flagged only if
                // DoubleRange is below 0.2.
                return Math.Abs(ToDoubleOrZero(oa.SelfPay) - v) > DoubleRange;
            }
            // CalueValue is not set on this path, so CaluValue returns whatever it held before.
            return base.CheckInfo(obj);
        }
        /// <summary>
        /// 界面值
        /// </summary>
        public override string TendValue(object obj)
        {
            var oa = (OaRecord)obj;
            // There is no null check here. DoCaluEx calls this method only after it has confirmed
            // the row exists.
            return DoubletoString(ToDoubleOrZero(oa.SelfPay));
        }
        /// <summary>
        /// 存储计算值
        /// </summary>
        public string CalueValue { get; set; }
        /// <summary>
        /// 扩展计算
        /// </summary>
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // If several rows share the mark, only the first is checked. A null OaList also yields
            // null here.
            var oEach = OaList?.Where(w => w.Mark == FeeMarkCode).FirstOrDefault();
            if (oEach == null)
            {
                // A missing row aborts the whole run, with the mark code appended to the message.
                throw new Exception("缺少对应的检查项"+FeeMarkCode);
            }
            // CheckInfo must run before CaluValue because it fills CalueValue. A row that matches
            // within tolerance adds nothing.
            if (!CheckInfo(oEach)) return;
            var result = new CheckResultData
            {
                CheckName = GetCheckName(),
                CheckDesc = CheckDesc,
                Code = oEach.Name,
                Name = oEach.Name,
                TendValue = TendValue(oEach),
                StdValue = CaluValue(oEach)
            };
            lst.Add(result);
        }
    }
}
