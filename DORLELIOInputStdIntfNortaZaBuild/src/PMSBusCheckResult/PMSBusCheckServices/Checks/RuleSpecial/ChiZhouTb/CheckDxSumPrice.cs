/*
 * Compares each single-project total against the sum of its unit-project totals and reports every
 * mismatch. InitData loads fee rows marked "Unit_Total" into DicTbXfee and fee types marked
 * "Single_Total" into DicTbQFee. DoCaluEx links a single-project row to its unit rows by matching
 * its Pid to their Mid. It sums their SelfPay and compares the sum with the number held in the
 * single-project row's Name. DoCalu runs InitData before DoCaluEx, because DoCaluEx iterates both
 * lists, and stores the results under the "default" key.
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
    /// 单项汇总价
    /// </summary>
    public class CheckDxSumPrice:CheckBaseCode
    {
        /// <summary>
        /// 单项工程费用汇总
        /// </summary>
        public List<FeeType> DicTbQFee { get; set; }

        /// <summary>
        /// 单位工程费用汇总
        /// </summary>
        public List<FeeRow> DicTbXfee { get; set; }
        
         

        

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //---------------

            DicTbXfee?.Clear();
            // Rows whose Mark is null or empty are dropped before the exact, case-sensitive match
            // on "Unit_Total".
            DicTbXfee = SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Unit_Total")).ToList();
             
            DicTbQFee?.Clear();
            DicTbQFee = SqliteDbHelper.DataListFromTable<FeeType>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Single_Total")).ToList();

        }


        /// <summary>
        /// 具体计算方法
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var qFee in DicTbQFee)
            {
                // The sum restarts for each single-project row. For example, Pid "7" with unit
                // rows of Mid "7" and SelfPay "100" and "50" gives 150.
                double dsum = 0;
                foreach (var xFee in DicTbXfee)
                {
                    if (!qFee.Pid.Equals(xFee.Mid))
                        continue;
                    dsum += ToDoubleOrZero(xFee.SelfPay);
                }

                // A gap is reported only when it exceeds DoubleRange. With a Name of "150.02"
                // against a sum of 150, a result appears only if DoubleRange is below 0.02.
                if ((Math.Abs(ToDoubleOrZero(dsum) - ToDoubleOrZero(qFee.Name)) > DoubleRange))
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(qFee.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = string.Empty;
                    // Invariant "G" formatting keeps '.' as the decimal separator on any machine
                    // culture, so TendValue and StdValue read the same everywhere.
                    cr.TendValue = ToDoubleOrZero(qFee.Name).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    cr.StdValue = ToDoubleOrZero(dsum).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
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
