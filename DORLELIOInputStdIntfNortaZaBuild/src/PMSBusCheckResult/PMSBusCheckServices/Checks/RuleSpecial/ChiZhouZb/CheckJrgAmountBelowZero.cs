/*
 * Reports every XRgLimited row from SqliteZbQdDbHelper whose Amount is negative, showing that
 * amount as the tender value. DoCalu reloads the rows, runs the check and files the results under
 * "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 金额为负数校验
    /// </summary>
    public class CheckJrgAmountBelowZero: CheckBaseCode
    {

        /// <summary>
        /// Despite its name this is a list, and it is null when the helper or table read yields
        /// null.
        /// </summary>
        public List<XRgLimited> DicZbXLimited
        {
            get;
            set;
        }
       

        public override void InitData()
        {
            base.InitData();
            this.DicZbXLimited?.Clear();
            DicZbXLimited = this.SqliteZbQdDbHelper?.DataListFromTable<XRgLimited>()?.ToList();

        }



        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
           // A null list from InitData makes this loop throw.
           foreach(var item in DicZbXLimited)
            {
                // The comparison is strict, so an Amount of exactly zero is not reported.
                if(item.Amount< 0)
                {
                    var obj = new CheckResultData()
                    {
                        CheckName = this.GetCheckName(item.Mid, item.Pid),
                        CheckDesc = this.CheckDesc ?? ""
                    };
                    {
                        obj.Code = string.Empty;
                        obj.Name = item.Name;
                        obj.TendValue = item.Amount.ToString();
                        obj.StdValue = (string.Empty);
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
