/*
 * Reports marked fee rows that exist in the bid data but have no matching row in the tender data.
 * InitData reads XOrg rows with one of five Mark values from SqliteZbQdDbHelper into BidOrgs and
 * from SqliteDbHelper into DicTbXOrg. Both dictionaries use the same Pid-Mid-Mark key. DoCaluEx
 * looks up each bid key in the tender dictionary. DoCalu loads fresh data, runs the comparison and
 * files the results under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 不可竞争费比招标少项
    /// </summary>
    public class CheckNonCompetitiveFeeBelowBid: CheckBaseCode
    {

        /// <summary>
        /// Bid-side rows keyed "Pid-Mid-Mark". InitData replaces this dictionary on every run.
        /// </summary>
        public Dictionary<string, XOrg> BidOrgs
        {
            get;
            set;
        }
        /// <summary>
        /// Tender-side rows under the same key format as BidOrgs, so a lookup by key pairs rows
        /// across the two sources.
        /// </summary>
        public Dictionary<string, XOrg> DicTbXOrg
        {
            get;
            set;
        }

        /// <summary>
        /// Returns an empty dictionary when the helper or its table read yields null, so a missing
        /// source reports nothing rather than failing.
        /// </summary>
        public Dictionary<string, XOrg> GetZljFeeList()
        {
            var lst = this.SqliteZbQdDbHelper?.DataListFromTable<XOrg>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) &&( tt.Mark.Equals("Unit_Org_Winter") || tt.Mark.Equals("Unit_Org_Environment_1")|| tt.Mark.Equals("Unit_Org_Environment") || tt.Mark.Equals("Unit_Org_Ahead") || tt.Mark.Equals("Unit_Org_TwiceTruck"))).ToList();
            return ToDictionary(lst);
        }
        /// <summary>
        /// Uses the same Mark filter as GetZljFeeList; if the two filters differed, a mark kept
        /// only on the bid side would be reported for every row.
        /// </summary>
        public Dictionary<string, XOrg> GetTbZljFeeList()
        {
            var lst = this.SqliteDbHelper?.DataListFromTable<XOrg>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && (tt.Mark.Equals("Unit_Org_Winter") || tt.Mark.Equals("Unit_Org_Environment_1") || tt.Mark.Equals("Unit_Org_Environment") || tt.Mark.Equals("Unit_Org_Ahead") || tt.Mark.Equals("Unit_Org_TwiceTruck"))).ToList();
            return ToDictionary(lst);
        }

        private static Dictionary<string,XOrg> ToDictionary(List<XOrg> list)
        {
            if (list == null) { return new Dictionary<string, XOrg>(); }
            Dictionary<string, XOrg> dic = new Dictionary<string, XOrg>();
            foreach(var obj in list)
            {
                // For example, Pid 1, Mid 2 and Mark "Unit_Org_Winter" give the key
                // "1-2-Unit_Org_Winter".
                var key = string.Format("{0}-{1}-{2}",obj.Pid,obj.Mid,obj.Mark);
                // For duplicate keys the first row wins and later rows are silently dropped.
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
            // Clear empties the old dictionary object itself, so any other holder of that
            // reference also sees it emptied.
            BidOrgs?.Clear();
            BidOrgs = GetZljFeeList();
            DicTbXOrg?.Clear();
            DicTbXOrg = GetTbZljFeeList();
        }



        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            // Expects InitData to have run first; a null BidOrgs would throw here.
            foreach (var key in BidOrgs.Keys)
            {
                var xorg = BidOrgs[key];
                XOrg xorgTb;
                // Only presence is checked; fee amounts of matching rows are not compared.
                if(!this.DicTbXOrg.TryGetValue(key,out xorgTb))
                {
                    var obj = new CheckResultData()
                    {
                        CheckName = this.GetCheckName(xorg.Mid,xorg.Pid),
                        CheckDesc = "不可竞争费比招标少项"
                    };
                    {
                        obj.Code = string.Empty;
                        obj.Name = xorg.Name;
                        // Both values stay empty because no amount is compared for a missing item.
                        obj.TendValue = (string.Empty);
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
