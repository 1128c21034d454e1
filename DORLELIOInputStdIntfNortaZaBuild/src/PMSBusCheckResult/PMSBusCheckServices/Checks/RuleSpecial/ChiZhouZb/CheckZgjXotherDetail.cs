/*
 * Checks each other-item total against the sum of its detail rows. The totals are XOther rows
 * marked UnitOther_Zygczgj or UnitOther_Tec, and the details come from XUnitLimited or XTecLimited
 * respectively. Details are matched on the same Mid and Pid and on the corresponding detail Mark.
 * A row is reported when its SelfPay differs from that sum by more than DoubleRange. DoCalu
 * reloads data before each run.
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
    /// 其他项目——另外发包专业工程暂估价以及指定分包专业工程的其他层级
    /// </summary>
    public class CheckZgjXotherDetail: CheckBaseCode
    {

        /// <summary>
        /// Other-item totals keyed "Pid-Mid"; despite the name the values are XOther rows.
        /// </summary>
        public Dictionary<string, XOther> DicZbXLimited
        {
            get;
            set;
        }

        public Dictionary<string, XOther> GetZljFeeList()
         {
            var lst = this.SqliteZbQdDbHelper?.DataListFromTable<XOther>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && (tt.Mark.Equals("UnitOther_Zygczgj") || tt.Mark.Equals("UnitOther_Tec"))).ToList();
            return ToDictionary(lst);
         }

          private static Dictionary<string,XOther> ToDictionary(List<XOther> list)
        {
            if (list == null) { return new Dictionary<string, XOther>(); }
            Dictionary<string, XOther> dic = new Dictionary<string, XOther>();
            foreach(var obj in list)
            {
                // The key omits Mark, so if one Pid-Mid pair has both marks, only the first row
                // read is checked.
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
            DicZbXLimited?.Clear();
            DicZbXLimited = GetZljFeeList();
        }
    


        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
           
            foreach (var key in DicZbXLimited.Keys)

            {
                var xlimited = DicZbXLimited[key];
                string mark;
                // Stays 0 when no detail rows match, so any nonzero total is then reported.
                double zgjSum = 0;
                // The filter in GetZljFeeList admits only these two marks, so one case always
                // applies.
                switch (xlimited.Mark)
                {
                    case "UnitOther_Zygczgj":
                        mark = "Unit_Other_Zygczgj";
                        // The whole detail table is read again for every total row.
                        var lstUnit = this.SqliteZbQdDbHelper?.DataListFromTable<XUnitLimited>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mid.Equals(xlimited.Mid) && tt.Pid.Equals(xlimited.Pid) && tt.Mark.Equals(mark)).ToList();
                        // A null list, from a missing helper or table, leaves the sum at 0.
                        if (lstUnit != null)
                        {
                            foreach (var tec in lstUnit)
                            {
                                zgjSum += ToDoubleOrZero(tec.SelfPay);
                            }

                        }
                        break;
                    case "UnitOther_Tec":
                        // The detail mark is the total's mark with an underscore after "Unit", and
                        // the detail table changes with it.
                        mark = "Unit_Other_Tec";
                        var lstTec = this.SqliteZbQdDbHelper?.DataListFromTable<XTecLimited>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mid.Equals(xlimited.Mid) && tt.Pid.Equals(xlimited.Pid) && tt.Mark.Equals(mark)).ToList();
                        if (lstTec != null)
                        {
                            foreach (var tec in lstTec)
                            {
                                zgjSum += ToDoubleOrZero(tec.SelfPay);
                            }

                        }
                        break;
                }

                // For example, SelfPay 1000 against details 400 and 500 gives a difference of 100,
                // which is reported if 100 exceeds DoubleRange.
                if (Math.Abs(zgjSum - ToDoubleOrZero(xlimited.SelfPay))> DoubleRange)
                {
                    var obj = new CheckResultData()
                    {
                        CheckName = this.GetCheckName(xlimited.Mid, xlimited.Pid),
                        CheckDesc = this.CheckDesc ?? ""
                    };
                    {
                        obj.Code = string.Empty;
                        obj.Name = xlimited.Name;
                        // The tender value is the total's own SelfPay, and the standard value is
                        // the recomputed detail sum.
                        obj.TendValue = DoubletoString(ToDoubleOrZero(xlimited.SelfPay));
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
