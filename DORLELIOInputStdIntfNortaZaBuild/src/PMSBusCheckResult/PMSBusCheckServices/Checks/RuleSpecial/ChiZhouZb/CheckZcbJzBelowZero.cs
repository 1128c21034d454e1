using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 总承包服务费 项目价值 小于零
    /// </summary>
    public class CheckZcbJzBelowZero : CheckBaseCode
    {
        public Dictionary<string, XServerFee> DicZbXServerFee { get; set; }

        public Dictionary<string, XServerFee> GetZljFeeList()
        {
            // All XServerFee rows are read. A missing database helper leaves the list null, and
            // ToDictionary turns that into an empty map.
            var list = SqliteZbQdDbHelper?.DataListFromTable<XServerFee>()?.ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// Keys rows as "Pid-Mid", for example "3-7". The first row per key wins and later
        /// duplicates are skipped.
        /// </summary>
        private static Dictionary<string, XServerFee> ToDictionary(List<XServerFee> list)
        {
            if (list == null)
            {
                return new Dictionary<string, XServerFee>();
            }
            var keyValuePairs = new Dictionary<string, XServerFee>();
            foreach (var item in list)
            {
                var key = string.Format("{0}-{1}", item.Pid, item.Mid);
                if (!keyValuePairs.ContainsKey(key))
                {
                    keyValuePairs.Add(key, item);
                }
            }
            return keyValuePairs;
        }

        public override void InitData()
        {
            base.InitData();
            // Empties the previous dictionary before replacing it, so earlier references see no
            // entries.
            DicZbXServerFee?.Clear();
            this.DicZbXServerFee = GetZljFeeList();
        }

        /// <summary>
        /// InitData must run first, because DicZbXServerFee is iterated without a null check.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXServerFee.Keys)
            {
                var item = DicZbXServerFee[key];
                // The comparison is strict, so an UpperLimit of 0 passes while -5 is reported.
                if (ToDoubleOrZero(item.UpperLimit)<0d)
                {
                    // TendValue is written with the invariant culture, so -5.5 always appears as
                    // "-5.5" whatever the machine locale.
                    var addItem = new CheckResultData
                    {
                        CheckName = "总承包服务费明细项目价值为负",
                        CheckDesc = CheckDesc ?? "",
                        Code = string.Empty,
                        Name = item.Name,
                        TendValue = ToDoubleOrZero(item.UpperLimit).ToString(CultureInfo.InvariantCulture),
                        StdValue = string.Empty

                    };
                    lst.Add(addItem);
                }

            }
        }

        /// <summary>
        /// 执行计算
        /// </summary>
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);

            CheckResultData.Add("default", lst);
        }
    }
}
