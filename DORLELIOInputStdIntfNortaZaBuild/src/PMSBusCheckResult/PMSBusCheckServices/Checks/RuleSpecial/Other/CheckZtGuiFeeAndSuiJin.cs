/*
 * Recomputes two summary fees and flags each one that differs from its reported SelfPay. DoOtecQd
 * sums registration and procedure fees over Type 8 OtecRecord rows and applies the "ztgf_stdf"
 * percentage to get _gf. It compares _gf with the PrjSumRuleFee fee record. DoXFbfxQd adds _gf to
 * the whole and other sums and applies the "ztsj_stdf" percentage. It compares the result with the
 * PrjTax record. Because _gf is shared instance state, DoCaluEx must run DoOtecQd first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.Other
{
    public class CheckZtGuiFeeAndSuiJin : CheckBaseCode
    {
        /// <summary>
        /// 规费结果
        /// </summary>
        private double _gf;

        /// <summary>
        /// 计算扩展
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            // Order matters: DoOtecQd sets _gf, which DoXFbfxQd adds into its tax base. If
            // DoOtecQd finds no Type 8 rows or no ztgf_stdf rate, _gf keeps its earlier value,
            // which is 0 on a new instance.
            DoOtecQd(lst);
            DoXFbfxQd(lst);
        }

        /// <summary>
        /// 计算控制程序
        /// </summary>
        /// <param name="lst"></param>
        public void DoOtecQd(List<CheckResultData> lst)
        {
            var feeSum = 0d;
            var otecRecord = SqliteDbHelper?.DataListFromTable<OtecRecord>()?.ToList();
            var otecJgList = otecRecord?.Where(a => a.Type == 8).ToList();
            if (otecJgList?.Count > 0)
            {
                var stdFeeRecord = SqliteDbHelper?.DataListFromTable<OstdFeeRecord>()?.ToList();
                var gfEntity = stdFeeRecord?.FirstOrDefault(tt => tt.Mark == "ztgf_stdf");
                var feeRecord = SqliteDbHelper.DataListFromTable<OfeeRecord>()?.ToList();
                var prjSumRuleFeeCom = feeRecord?.Find(a =>a.Mark.Equals(DefineMarkCode.PrjSumRuleFee));
                foreach (var oTec in otecJgList)
                {
                    // Each row adds (RegistrationFee + ProcedureFee) × Amount; for example, 10 + 5
                    // with an Amount of 4 adds 60.
                    feeSum += (ToDoubleOrZero(oTec.RegistrationFee)+ToDoubleOrZero(oTec.ProcedureFee))*ToDoubleOrZero(oTec.Amount);
                }

                if (gfEntity != null)
                {
                    // FixedFee acts as a percentage: a base of 60 at a rate of 3 gives _gf = 60 ×
                    // 3 / 100 = 1.8.
                    _gf = (ToDoubleOrZero(feeSum) * ToDoubleOrZero(gfEntity.FixedFee)) / 100;
                    // One-sided check: a result is added only when the computed fee exceeds the
                    // reported SelfPay by at least 0.500001. So 1.8 against a reported 1.2 is
                    // flagged, but a reported 2.5 is not.
                    if (prjSumRuleFeeCom != null && (_gf - prjSumRuleFeeCom.SelfPay) >= 0.500001)
                    {
                        var retData = new CheckResultData
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = CheckDesc ?? "",
                            Code = prjSumRuleFeeCom.Code,
                            Name = prjSumRuleFeeCom.Name,
                            TendValue = prjSumRuleFeeCom.SelfPay.ToString(),
                            StdValue = _gf.ToString(CultureInfo.InvariantCulture)
                        };
                        lst.Add(retData);
                    }
                }

            }

        }

        /// <summary>
        /// 计算控制程序
        /// </summary>
        /// <param name="lst"></param>
        public void DoXFbfxQd(List<CheckResultData> lst)
        {
            var gggwzfRecord = SqliteDbHelper?.DataListFromTable<OfeeRecord>()?.ToList();
            // Find returns null when no record has the mark, and the value is then null and
            // counted as zero.
            var gFwzf = gggwzfRecord?.Find(a => a.Mark.Equals(DefineMarkCode.PrjSumWhole))?.SelfPay;
            var qtsx = gggwzfRecord?.Find(a => a.Mark.Equals(DefineMarkCode.PrjSumOther))?.SelfPay;
            var prjJscs = gggwzfRecord?.Find(a => a.Mark.Equals(DefineMarkCode.PrjTax));
            var stdFeeRecord = SqliteDbHelper?.DataListFromTable<OstdFeeRecord>()?.ToList();
            var suiJin = stdFeeRecord?.FirstOrDefault(tt => tt.Mark == "ztsj_stdf");
            if (suiJin != null)
            {
                //按汇总类别汇总的
                var stdSj = ((_gf + ToDoubleOrZero(gFwzf) + ToDoubleOrZero(qtsx)) * ToDoubleOrZero(suiJin.FixedFee))/100;
                // Unlike the rule fee, the gap here counts in both directions with a limit of
                // 0.50001. A reported 108 (gap 0.18) passes, while 107.5 (gap 0.68) is flagged.
                if (prjJscs != null && Math.Abs(stdSj - ToDoubleOrZero(prjJscs.SelfPay)) >= 0.50001)
                {
                    var retData = new CheckResultData
                    {
                        CheckName = GetCheckName(),
                        CheckDesc = CheckDesc ?? "",
                        Code = prjJscs.Code,
                        Name = prjJscs.Name,
                        TendValue = prjJscs.SelfPay.ToString(),
                        StdValue = stdSj.ToString(CultureInfo.InvariantCulture)
                    };
                    lst.Add(retData);
                }
            }
        }


        /// <summary>
        /// 计算控制程序
        /// </summary>
        /// <param name="lst"></param>
        public override void DoCalu()
        {

            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst); 
          
            // The list is stored under "default" even when neither check added anything.
            CheckResultData.Add("default", lst);
        }
    }
}
