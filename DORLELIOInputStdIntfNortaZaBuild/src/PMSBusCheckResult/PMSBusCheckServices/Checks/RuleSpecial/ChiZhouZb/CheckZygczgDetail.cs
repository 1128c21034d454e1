/*
 * Checks each XOther row marked UnitOther_Zygczgj against the summed SelfPay of the XUnitLimited
 * rows that share its Mid and Pid. A row is reported when the two values differ by more than
 * DoubleRange. InitData must fill DicZbXUnitLimited before DoCaluEx iterates it, and DoCalu runs
 * the two in that order.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 校验专业工程暂估价以及专业工程暂估价
    /// </summary>
    public class CheckZygczgDetail: CheckBaseCode
    {

        /// <summary>
        /// Totals keyed "Pid-Mid"; for duplicate keys only the first row read is kept.
        /// </summary>
        public Dictionary<string, XOther> DicZbXUnitLimited
        {
            get;
            set;
        }

        public Dictionary<string, XOther> GetZljFeeList()
         {
            var lst = this.SqliteZbQdDbHelper?.DataListFromTable<XOther>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("UnitOther_Zygczgj")).ToList();
            return ToDictionary(lst);
         }

          private static Dictionary<string,XOther> ToDictionary(List<XOther> list)
        {
            if (list == null) { return new Dictionary<string, XOther>(); }
            Dictionary<string, XOther> dic = new Dictionary<string, XOther>();
            foreach(var obj in list)
            {
                var key = string.Format("{0}-{1}",obj.Pid,obj.Mid);
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, obj);
              }
            }
            return dic;
        }

        public override void InitData()
        {
            base.InitData();
            this.DicZbXUnitLimited?.Clear();
            DicZbXUnitLimited = GetZljFeeList();
        }



        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

            foreach (var key in DicZbXUnitLimited.Keys)
            
            {
                var unitOther = DicZbXUnitLimited[key];
                // Detail rows are matched on Mid and Pid only, with no Mark filter, so every
                // XUnitLimited row under that pair counts toward the sum. The table is re-read for
                // each total.
                var lstUnit = this.SqliteZbQdDbHelper?.DataListFromTable<XUnitLimited>()?.Where(tt=>tt.Mid.Equals(unitOther.Mid)&&tt.Pid.Equals(unitOther.Pid)).ToList();
                double zgjSum = 0;
                // With no helper the sum stays 0, so a nonzero total is reported.
                if (lstUnit != null)
                {
                    foreach(var unit in lstUnit)
                    {
                        zgjSum += ToDoubleOrZero(unit.SelfPay);
                    }
                    
                }


                // For example, a total of 500 against details 200 and 250 differs by 50 and is
                // reported if 50 exceeds DoubleRange.
                if (Math.Abs(zgjSum-ToDoubleOrZero(unitOther.SelfPay))> DoubleRange)
                {
                    // The check name is fixed here instead of being built with GetCheckName.
                    var obj = new CheckResultData()
                    {
                        CheckName = "专业工程暂估价明细",
                        CheckDesc = this.CheckDesc + "(其他项目)"
                    };
                    {
                        obj.Code = string.Empty;
                        obj.Name = unitOther.Name;
                        obj.TendValue = DoubletoString(ToDoubleOrZero(unitOther.SelfPay));
                        obj.StdValue = (DoubletoString(ToDoubleOrZero(zgjSum)));
                    };

                    lst.Add(obj);
                }




            }
          
        }

        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            this.InitData();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
           
        }
       
    }
}
