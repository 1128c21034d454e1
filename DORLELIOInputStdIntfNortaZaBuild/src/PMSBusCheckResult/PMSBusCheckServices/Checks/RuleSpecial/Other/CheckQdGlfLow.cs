/*
 * Checks that the management fee of rate-type bill items (Type 8) is not below a lower limit
 * derived from each row's RegistrationFee, ProcedureFee and Gldown. It checks both
 * BillDivisionItem and BillTechItem rows. DoCaluEx runs the division check first and then the tech
 * check, adding one result per row that falls short. Both checks add to a shared list, which
 * DoCalu stores under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.Other
{
    /// <summary>
    /// 清单－管理费的基础校核（低限） 包括（单项）工程 中的单位工程清单
    /// </summary>
    public class CheckQdGlfLow : CheckBaseCode
    {
        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            DoXFbfxQd(lst);
            DoXtecQd(lst);
        }

        /// <summary>
        /// 增加无项目计价-费率的清单检查
        /// </summary>
        public void DoXFbfxQd(List<CheckResultData> lst)
        {
            // With no helper or no table, list and fbfxs are null and the Count test below is
            // false, so nothing is added.
            List<BillDivisionItem> list = SqliteDbHelper?.DataListFromTable<BillDivisionItem>()?.ToList();
            List<BillDivisionItem> fbfxs = list?.Where(a => a.Type == 8).ToList(); //费率的
            if (fbfxs?.Count > 0)
            {
                foreach (var a in fbfxs)
                {
                    // Limit = (RegistrationFee + ProcedureFee) × Gldown / 100 × 0.2. For 1000 and
                    // 500 with Gldown 10, this gives 1500 × 10 / 100 × 0.2 = 30.
                    double dValue = (ToDoubleOrZero(a.RegistrationFee) + ToDoubleOrZero(a.ProcedureFee)) * ToDoubleOrZero(a.Gldown) / 100 * 0.2;
                    // Only a shortfall beyond 1e-7 counts. A ManagementFee of 29.99 against a
                    // limit of 30 is reported, while one equal to or above 30 is not.
                    if (ToDoubleOrZero(a.ManagementFee) - dValue < -1e-7) //管理费 低
                    {
                        CheckResultData dt = new CheckResultData
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = CheckDesc == null ? "" : CheckDesc,
                            Code = a.Code,
                            Name = a.Name,
                            TendValue = a.ManagementFee.ToString(),
                            StdValue = ((decimal)dValue).ToString(CultureInfo.InvariantCulture)
                        };
                        lst.Add(dt);
                    }
                }
            }
        }

        /// <summary>
        /// 增加无项目计价-费率的清单检查
        /// </summary>
        public void DoXtecQd(List<CheckResultData> lst)
        {
            List<BillTechItem> list = SqliteDbHelper?.DataListFromTable<BillTechItem>()?.ToList();
            List<BillTechItem> fbfxs = list?.Where(a => a.Type == 8).ToList(); //费率的
            if (fbfxs?.Count > 0)
            {
                foreach (var a in fbfxs)
                {
                    // Applies the same limit and tolerance as DoXFbfxQd, here to tech items.
                    double dValue = (ToDoubleOrZero(a.RegistrationFee) + ToDoubleOrZero(a.ProcedureFee)) * ToDoubleOrZero(a.Gldown) / 100 * 0.2;
                    if (ToDoubleOrZero(a.ManagementFee) - dValue < -1e-7) //管理费 低
                    {
                        CheckResultData dt = new CheckResultData
                        {
                            CheckName = GetCheckName(),
                            CheckDesc = CheckDesc == null ? "" : CheckDesc,
                            Code = a.Code,
                            Name = a.Name,
                            TendValue = a.ManagementFee.ToString(),
                            StdValue = ((decimal)dValue).ToString(CultureInfo.InvariantCulture)
                        };
                        lst.Add(dt);
                    }
                }
            }
        }

        /// <summary>
        /// 校核计算
        /// </summary>
        /// <returns></returns>
        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
