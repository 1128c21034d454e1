/*
 * Checks bill division items of Type 8. InitData loads only those rows. DoCaluEx recomputes each
 * row's total as UpperLimit times Amount and compares it with SelfPay. Separately, it reports any
 * row whose RiskFee is below zero, so one row can yield two results with the same check name.
 * DoCalu calls InitData first and stores the results under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;
using System;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 分部分项合计
    /// </summary>
    public class CheckFbfxhj:CheckBaseCode
    {

        /// <summary>
        /// 分部分项汇总
        /// </summary>
        public List<BillDivisionItem> DicTbXFbfx { get; set; }

         
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //---------------
            DicTbXFbfx?.Clear();
            DicTbXFbfx = SqliteDbHelper.DataListFromTable<BillDivisionItem>()?.Where(a => a.Type==8).ToList();
        }


        /// <summary>
        /// 具体计算方法
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var xFbfx in DicTbXFbfx)
            {
                
                double expectedAmount = 0;
                // For example, UpperLimit "12.5" and Amount "4" give 50. A SelfPay of "50.3" is
                // then reported only if DoubleRange is below 0.3.
                expectedAmount= ToDoubleOrZero(xFbfx.UpperLimit) * ToDoubleOrZero(xFbfx.Amount);
                if ((Math.Abs(expectedAmount - ToDoubleOrZero(xFbfx.SelfPay)) > DoubleRange))
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(xFbfx.Mid, xFbfx.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = xFbfx.Name;
                    cr.TendValue = DoubletoString(ToDoubleOrZero(xFbfx.SelfPay));
                    cr.StdValue = DoubletoString( ToDoubleOrZero(expectedAmount) );
                    lst.Add(cr);
                }


                if (xFbfx.RiskFee< 0)
                {
                    // This result uses its own fixed description instead of CheckDesc, and it has
                    // no standard value because it is a sign check.
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(xFbfx.Mid, xFbfx.Pid), CheckDesc = "综合费小于零" };
                    cr.Code = string.Empty;
                    cr.Name = xFbfx.Name;
                    cr.TendValue = DoubletoString(ToDoubleOrZero(xFbfx.RiskFee));
                    cr.StdValue = string.Empty;
                    lst.Add(cr);
                }
            }
        }


        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            this.InitData();
            this.DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }


    }
}
