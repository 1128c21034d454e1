/*
 * Reports XRgLimited rows whose UpperLimit or SelfPay is negative. InitData loads every XRgLimited
 * row through GetZljFeeList. DoCaluEx tests the two fields independently, so a row negative in
 * both yields two results with the same check name: one carries UpperLimit and the other SelfPay
 * as the tendered value. DoCalu runs InitData before DoCaluEx and stores the results under
 * "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckJrgUpSpBelowZero:CheckBaseCode
    {

        /// <summary>
        /// Filled by InitData from GetZljFeeList, which never returns null.
        /// </summary>
        public List<XRgLimited> DicTbXRgLimited { get; set; }

        /// <returns></returns>
        public List<XRgLimited> GetZljFeeList()
        {
            // The null-conditional operators cover both a null helper and a null table read.
            // Either case falls back to an empty list, so DoCaluEx then reports nothing.
            var list = SqliteDbHelper?.DataListFromTable<XRgLimited>()?.ToList();
            return list ?? new List<XRgLimited>();
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //---------------
            DicTbXRgLimited?.Clear();
            DicTbXRgLimited = GetZljFeeList();  
             

        }


        /// <summary>
        /// 具体计算方法
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

            foreach (var xrgLimited in DicTbXRgLimited)
            {
                // The test is strict, so a value of exactly zero passes. A value of "-1" is
                // reported with TendValue "-1".
                if (ToDoubleOrZero(xrgLimited.UpperLimit) < 0)
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(xrgLimited.Mid, xrgLimited.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = xrgLimited.Name;
                    // Invariant "G" formatting keeps '.' as the decimal separator regardless of
                    // culture.
                    cr.TendValue = ToDoubleOrZero(xrgLimited.UpperLimit).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    // A sign check has no reference value, so StdValue stays empty.
                    cr.StdValue = string.Empty;
                    lst.Add(cr);
                }

                if (ToDoubleOrZero(xrgLimited.SelfPay) < 0)
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(xrgLimited.Mid, xrgLimited.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = xrgLimited.Name;
                    cr.TendValue = ToDoubleOrZero(xrgLimited.SelfPay).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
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
