/*
 * Checks that each fee row marked "UnitOther_Zygczgj" from SqliteDbHelper matches the sum of
 * SelfPay over the XUnitLimited rows sharing its Mid and Pid. InitData loads the fee rows into
 * DicTbXFee, keyed "Pid-Mid". DoCaluEx then computes each sum and adds a CheckResultData when the
 * difference exceeds DoubleRange, with the fee amount as TendValue and the sum as StdValue. DoCalu
 * stores the list under "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;


namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZygczgCalculate : CheckBaseCode
    {
        public Dictionary<string, FeeRow> DicTbXFee
        {
            get; set;
        }


        public override void InitData()
        {
            base.InitData();

            DicTbXFee?.Clear();

            DicTbXFee = this.GetZljSumList();
        }


        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var code in DicTbXFee.Keys)
            {
                var item = DicTbXFee[code];
                // The whole XUnitLimited table is read again for every fee row, then filtered to
                // the same Mid and Pid.
                var tsums = SqliteDbHelper?.DataListFromTable<XUnitLimited>()?.Where(tt => tt.Mid.Equals(item.Mid) && tt.Pid.Equals(item.Pid))?.ToList();

                double sum = 0;
                // With no matching detail rows the sum stays 0, so a fee row whose SelfPay is
                // larger than DoubleRange in magnitude is reported against 0.
                if (tsums != null)
                {
                    foreach (var dmx in tsums)
                    {
                        sum += ToDoubleOrZero(dmx.SelfPay);
                    }
                }
               
                // For example, details of 100 and 250.5 sum to 350.5. Against a fee SelfPay of 350
                // the difference is 0.5, which is reported only if DoubleRange is below 0.5.
                if ((Math.Abs(sum - ToDoubleOrZero(item.SelfPay)) > DoubleRange))
                {
                    var result = new CheckResultData() { CheckName = GetCheckName(item.Mid, item.Pid), CheckDesc = CheckDesc+"(其他项目)" };
                    result.Code = string.Empty;
                    result.Name = item.Name;
                    result.TendValue = DoubletoString(ToDoubleOrZero(item.SelfPay));
                    result.StdValue = DoubletoString(ToDoubleOrZero(sum));
                    lst.Add(result);
                }
            }
        }

        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }

        /// <summary>
        /// 工程表格的专业工程暂估价数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetZljSumList()
        {
            var result = SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Zygczgj"))?.ToList();
            return ToDictionary(result);
        }

        private static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            if (list == null)
            {
                return new Dictionary<string, FeeRow>();
            }

            var result = new Dictionary<string, FeeRow>();

            foreach (var r in list)
            {
                // Only the first fee row for each Pid-Mid pair is kept, so duplicate rows for one
                // pair are checked once.
                var key = string.Format("{0}-{1}", r.Pid, r.Mid);
                if (!result.ContainsKey(key))
                {
                    result.Add(key, r);
                }
            }

            return result;
        }
    }
}
