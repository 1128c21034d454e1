/*
 * Checks each unit's XOther entry marked "UnitOther_ServerFee" against the sum of its XServerFee
 * rows and records every mismatch. InitData loads those entries into DicTbXOther keyed by Pid and
 * Mid. DoCaluEx sums SelfPay over every XServerFee row with the same Mid and Pid and compares it
 * with the entry's SelfPay. DoCalu calls InitData before DoCaluEx, then stores the list under
 * "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckResult.DORLELIOBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZyZcbSum : CheckBaseCode
    {
        /// <summary>
        /// 其他汇总
        /// </summary>
        public Dictionary<string, PMSSqliteEnties.DbModels.XOther> DicTbXOther { get; set; }

        /// <summary>
        /// Base setup runs first; the old dictionary is then emptied and replaced by a fresh read.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            DicTbXOther?.Clear();
            DicTbXOther = GetJrgSumList();
        }

        public virtual void DoCaluEx(List<ServiceContract.drarolia.Check.Enties.CheckResultData> lst)
        {
            // Depends on InitData having set DicTbXOther. XServerFee rows are matched on Mid and
            // Pid only, with no Mark filter.
            foreach (var key in DicTbXOther.Keys)
            {
                PMSSqliteEnties.DbModels.XOther value = DicTbXOther[key];

                //服务费列表
                var serverTableList = SqliteDbHelper?.DataListFromTable<PMSSqliteEnties.DbModels.XServerFee>()?.Where(tt => tt.Mid.Equals(value.Mid) && tt.Pid.Equals(value.Pid)).ToList();
                // Stays 0 when no rows match or the read yields null. Example: rows of 12.5 and
                // 7.5 sum to 20, which matches an entry SelfPay of 20.
                double ysValue = 0;
                if (serverTableList != null)
                {
                    foreach (var item in serverTableList)
                    {
                        ysValue += ToDoubleOrZero(item.SelfPay);
                    }
                }

                // Reported only when the absolute difference exceeds DoubleRange; TendValue then
                // holds the entry's amount and StdValue the computed sum.
                if (Math.Abs(ysValue - ToDoubleOrZero(value.SelfPay)) > DoubleRange)
                {
                    var checkCode = new ServiceContract.drarolia.Check.Enties.CheckResultData()
                    {
                        CheckName = GetCheckName(value.Mid, value.Pid),
                        CheckDesc = CheckDesc + "(其他项目)",
                    };
                    checkCode.Code = string.Empty;
                    checkCode.Name = value.Name;
                    checkCode.TendValue = DoubletoString(ToDoubleOrZero(value.SelfPay));
                    checkCode.StdValue = DoubletoString(ToDoubleOrZero(ysValue));
                    lst.Add(checkCode);
                }
            }
        }


        public override void DoCalu()
        {
            List<ServiceContract.drarolia.Check.Enties.CheckResultData> lst = new List<ServiceContract.drarolia.Check.Enties.CheckResultData>();

            InitData();

            DoCaluEx(lst);

            CheckResultData.Add("default", lst);
        }


        /// <summary>
        /// 获取其他费用
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, PMSSqliteEnties.DbModels.XOther> GetJrgSumList()
        {
            var tb = SqliteDbHelper.DataListFromTable<PMSSqliteEnties.DbModels.XOther>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_ServerFee")).ToList();
            return ToDictionary(tb);
        }

        private static Dictionary<string, PMSSqliteEnties.DbModels.XOther> ToDictionary(List<PMSSqliteEnties.DbModels.XOther> list)
        {
            // A null list yields an empty dictionary, so DoCaluEx reports nothing.
            if (list == null) return new Dictionary<string, PMSSqliteEnties.DbModels.XOther>();
            else
            {
                Dictionary<string, PMSSqliteEnties.DbModels.XOther> dic = new Dictionary<string, PMSSqliteEnties.DbModels.XOther>();
                foreach (var item in list)
                {
                    // Key is Pid, a dash, then Mid, so Pid 3 with Mid 7 gives "3-7"; the first row
                    // per key wins.
                    var key = string.Format("{0}-{1}", item.Pid, item.Mid);
                    if (!dic.ContainsKey(key))
                    {
                        dic.Add(key, item);
                    }
                }
                return dic;
            }
        }


        public CheckZyZcbSum()
        {

        }

    }
}
