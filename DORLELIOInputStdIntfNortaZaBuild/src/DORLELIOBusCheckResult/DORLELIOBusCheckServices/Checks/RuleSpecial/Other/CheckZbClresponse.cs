/*
 * Checks that each material listed as required in the SqliteZbQdDbHelper table has a response with
 * a positive UpperLimit. InitData loads the required materials and the responses from
 * GetZbResponseCl. DoCalu runs InitData before DoCaluEx. DoCaluEx appends one "未响应" result for
 * each unmet requirement, and DoCalu stores that list under the "default" key.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckResult.DORLELIOBusCheckServices.Checks.RuleSpecial.Other
{
    /// <summary>
    /// 判断招标要求材料响应
    /// </summary>
    public class CheckZbClresponse : CheckBaseCode
    {
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var item in oZbResponseClsByZb)
            {
                // Matches on Code, Name, Source and Unit. Find returns only the first matching
                // response, so any later duplicates are ignored.
                var a = OZbResponseClList.Find(m => m.Code.Equals(item.Code) && m.Name.Equals(item.Name) && m.Source.Equals(item.Source) && m.Unit.Equals(item.Unit));
                if (a == null)
                {
                    // CheckName and CheckDesc are fixed texts here instead of GetCheckName and the
                    // class CheckDesc.
                    CheckResultData cl1 = new CheckResultData()
                    {
                        CheckName = "招标要求材料",
                        CheckDesc = "招标要求材料响应"
                    };
                    cl1.Code = item.Code;
                    cl1.Name = "招标要求材料响应";
                    // TendValue carries the required material's name, or an empty string when it
                    // is null, while Name holds the fixed check label.
                    cl1.TendValue = item.Name ?? "";
                    cl1.StdValue = "未响应";
                    lst.Add(cl1);
                }
                else
                {
                    // A matched response with UpperLimit 0 or below counts the same as no
                    // response. For example, a found entry at 0 still yields 未响应.
                    if (a.UpperLimit <= 0)
                    {
                        CheckResultData cl1 = new CheckResultData()
                        {
                            CheckName = "招标要求材料",
                            CheckDesc = "招标要求材料响应"
                        };
                        cl1.Code = item.Code;
                        cl1.Name = "招标要求材料响应";
                        cl1.TendValue = item.Name ?? "";
                        cl1.StdValue = "未响应";
                        lst.Add(cl1);
                    }
                }
            }
        }
        /// <summary>
        /// log4net logger named after the declaring type, which is found through reflection.
        /// </summary>
        public static readonly log4net.ILog CheckLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds the required materials read in InitData. DoCaluEx iterates this list, so InitData
        /// must run first.
        /// </summary>
        public List<oZbResponseCl> oZbResponseClsByZb { get; set; }

        public override void InitData()
        {
            base.InitData();
            // The responses to match against come from GetZbResponseCl and are loaded after
            // base.InitData.
            this.OZbResponseClList = GetZbResponseCl()?.ToList();
            oZbResponseClsByZb = SqliteZbQdDbHelper?.DataListFromTable<oZbResponseCl>()?.ToList();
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
