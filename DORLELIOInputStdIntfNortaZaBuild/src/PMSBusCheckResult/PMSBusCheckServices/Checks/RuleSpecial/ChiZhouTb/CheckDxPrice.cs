/*
 * Checks that each BpMonomial's declared Price equals the sum of SelfPay over its fee rows marked
 * DefineMarkCode.UnitTotal, and flags any monomial whose absolute gap exceeds DoubleRange. All
 * flagged monomials are collected into one list stored under "default".
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// check单项报价
    /// </summary>
    public class CheckDxPrice : CheckBaseCode
    {
        public override void DoCalu()
        {
            //取得数据
            InitData();
            var resultData = new List<CheckResultData>();
            List<FeeRow> fees = SqliteDbHelper.DataListFromTable<FeeRow>().ToList();
            //取得所有的报价汇总
            List<BpMonomial> monomials = SqliteDbHelper.DataListFromTable<BpMonomial>().ToList();
            foreach (BpMonomial monomial in monomials)
            {
                //取得报价表中的汇总记录
                List<FeeRow> fee = fees.Where(a => 
                    !string.IsNullOrEmpty(a.Mark) && 
                    a.Mid == monomial.Id && 
                    a.Mark.Equals(DefineMarkCode.UnitTotal)).ToList();
                // With no matching rows the total stays 0, so any Price whose magnitude exceeds
                // DoubleRange is flagged.
                double tenderValue = 0;
                foreach (var xFee in fee)
                {
                    tenderValue = tenderValue + ToDoubleOrZero(xFee.SelfPay);
                }
               // Example: unit totals of 100 and 250 sum to 350, and a Price of 360 differs by 10,
               // which is flagged when 10 > DoubleRange.
               if (System.Math.Abs(tenderValue - ToDoubleOrZero(monomial.Price)) > DoubleRange)
                 {
                     var checkTasK = new CheckResultData()
                     {
                         CheckName = GetCheckName(monomial.Id) + "-单项报价汇总",//单项名称
                         CheckDesc = CheckDesc,                       
                     };
                     checkTasK.Code = string.Empty;
                     checkTasK.Name = string.Empty;
                     // TendValue shows the declared Price and StdValue the summed unit totals.
                     checkTasK.TendValue = string.Format("{0}", ToDoubleOrZero(monomial.Price));//表达值
                     checkTasK.StdValue = string.Format("{0}", tenderValue);//标准值
                     resultData.Add(checkTasK);
                 }                
               
            }
            CheckResultData.Add("default", resultData);
        }
    }
}
