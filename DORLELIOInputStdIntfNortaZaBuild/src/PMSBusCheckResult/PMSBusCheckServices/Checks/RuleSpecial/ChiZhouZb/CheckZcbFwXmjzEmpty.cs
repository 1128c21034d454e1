/*
 * Reports each XServerFee row whose UpperLimit turns into a null or empty string, checking one row
 * per Pid and Mid pair. DoCalu calls InitData to fill DicZbXServerFee. It then calls DoCaluEx,
 * which appends one result per such row, and stores the list under "default".
 */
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
    /// 总承包服务费为空
    /// </summary>
    public class CheckZcbFwXmjzEmpty : CheckBaseCode
    {
        public Dictionary<string, XServerFee> DicZbXServerFee { get; set; }

        public Dictionary<string, XServerFee> GetZljFeeList()
        {
            // Every XServerFee row is read without filtering. A missing database helper gives a
            // null list and therefore an empty map.
            var list = SqliteZbQdDbHelper?.DataListFromTable<XServerFee>()?.ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// Keys rows as "Pid-Mid" and keeps only the first row for each key, so later rows with the
        /// same pair are never checked.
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
            // Empties the previous dictionary before assigning the fresh one, so old holders of it
            // see no entries.
            DicZbXServerFee?.Clear();
            this.DicZbXServerFee = GetZljFeeList();
        }
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXServerFee.Keys)
            {
                var item = DicZbXServerFee[key];
                // The test looks at the string form of UpperLimit, not its number, so a limit of 0
                // gives "0" and is not reported.
                if (string.IsNullOrEmpty(item.UpperLimit.ToString()))
                {
                    // TendValue is formatted with the invariant culture, so the decimal separator
                    // does not depend on the machine's locale. StdValue stays empty because there
                    // is no expected value.
                    var addItem = new CheckResultData
                    {
                        CheckName = "总承包服务费项目价值为空",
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
