/*
 * Reports tax rows of the bid file whose rate is missing or negative. InitData loads FeeRow rows
 * marked "Sjjj" from the bid database and indexes them by Pid and Mid. DoCaluEx runs two
 * independent tests on each row's FixedFee, appending one result per finding. DoCalu runs
 * InitData, then DoCaluEx, and stores the list under "default"; DicZbXFee must be built before
 * DoCaluEx reads it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 当招标文件中税金的费率为空或小于0时，则报错
    /// </summary>
    public class CheckSjBelowZero : CheckBaseCode
    {
        #region 属性

        /// <summary>
        /// 新招标文件
        /// </summary>
        public Dictionary<string, FeeRow> DicZbXFee { get; set; }

        /// <summary>
        /// 新招标文件
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetZljFeeList()
        {
            // When SqliteZbQdDbHelper is null the chain yields null, and ToDictionary returns an
            // empty dictionary, so no finding is produced.
            var res = SqliteZbQdDbHelper?.DataListFromTable<FeeRow>()
                ?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("Sjjj"))
                .ToList();
            return ToDictionary(res);
        }

        private static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            if (list == null) return new Dictionary<string, FeeRow>();

            var dic = new Dictionary<string, FeeRow>();
            foreach (var element in list)
            {
                // The key joins Pid and Mid with a dash, e.g. Pid 1 and Mid 6 give "1-6"; a later
                // row with the same key is dropped and never checked.
                var keyTemp = $"{element.Pid}-{element.Mid}";

                if (!dic.ContainsKey(keyTemp))
                {
                    dic.Add(keyTemp, element);
                }
            }
            return dic;
        }
        #endregion

        #region 重载

        public override void InitData()
        {
            base.InitData();

            // Empties the dictionary from a previous run before it is rebuilt.
            this.DicZbXFee?.Clear();

            DicZbXFee = GetZljFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXFee.Keys)
            {
                var zljFee = DicZbXFee[key];

                // A missing rate is reported with TendValue "null"; CheckDesc falls back to an
                // empty string when it is null.
                if (!zljFee.FixedFee.HasValue)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "税金费率为空",
                        CheckDesc = CheckDesc ?? "",
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = "null",
                        StdValue = string.Empty
                    });
                }
                // Runs whether or not the null test fired; the negative rate is written with the
                // invariant culture, e.g. -0.09 with a dot.
                if (ToDoubleOrZero(zljFee.FixedFee) < 0)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "税金费率小于零",
                        CheckDesc = CheckDesc ?? "",
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = ToDoubleOrZero(zljFee.FixedFee).ToString(CultureInfo.InvariantCulture),
                        StdValue = string.Empty
                    });
                }

            }
        }

        /// <inheritdoc />
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            // The list goes under "default" even when no row failed.
            CheckResultData.Add("default", lst);
        }

        #endregion
    }
}
