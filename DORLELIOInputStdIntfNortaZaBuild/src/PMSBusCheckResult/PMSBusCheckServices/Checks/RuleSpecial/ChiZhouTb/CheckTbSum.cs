/*
 * Sums the Price of every BpMonomial row and compares the sum with the bid price held in the Name
 * of the OInfoList entry marked "Prj_BidderPrice". At most one result is produced, and it is
 * stored under "default".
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
    /// 总报价就是按总计价计算的报价值
    /// </summary>
    public class CheckTbSum:CheckBaseCode
    {
      public override void  DoCalu()
      {
            InitData();
            List<CheckResultData> lst = new List<CheckResultData>();
            /*查询总计价、总报价总计*/
            List<BpMonomial> linq = SqliteDbHelper.DataListFromTable<BpMonomial>().ToList();
            // Without a row marked "Prj_BidderPrice" the bid total reads as zero and is reported;
            // the row is taken from OInfoList after InitData.
            var label = OInfoList.Find(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Prj_BidderPrice"));
            double priceSum = 0;
            foreach (var checkInterim in linq)
            {
                // Prices are added in row order. For example, "100" and "250.5" give 350.5.
                priceSum += ToDoubleOrZero(checkInterim.Price);
            } 
            
            // For example, a bid Name of "350.5" against a sum of 350.5 passes. Any gap larger
            // than DoubleRange is reported.
            if ((Math.Abs(priceSum - ToDoubleOrZero(label?.Name)) > DoubleRange))
            {
                CheckResultData cr = new CheckResultData { CheckName = "总报价", CheckDesc = CheckDesc };
                cr.Code = string.Empty;
              cr.Name = string.Empty;
                // The bid price is reported as the raw Name string, not reformatted, and is null
                // when no marked row exists.
                cr.TendValue = label?.Name;
                cr.StdValue = priceSum.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                lst.Add(cr);
            }
            CheckResultData.Add("default", lst);
        }
       
      
    }
}
