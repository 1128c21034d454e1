/*
 * Reports rows of the bid file whose non-competitive fee is missing or negative. InitData loads
 * XOrg rows from the bid database, keeps those whose Mark is one of four unit-org marks and
 * indexes them by Pid and Mid. DoCaluEx then walks that index and appends one result per finding.
 * DoCalu runs the two in that order and stores the list under "default", so InitData must run
 * before DoCaluEx reads DicZbXOrg.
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
    /// 不可竞争费金额不能小于0
    /// </summary>
    public class CheckBkjzfBelowZero : CheckBaseCode
    {
        #region 属性

        /// <summary>
        /// 新招标文件
        /// </summary>
        public Dictionary<string, XOrg> DicZbXOrg { get; set; }

        /// <summary>
        /// 新招标文件
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, XOrg> GetZljFeeList()
        {
            // When SqliteZbQdDbHelper is null the null-conditional chain yields null, which
            // ToDictionary turns into an empty dictionary, so the check then reports nothing.
            var res = SqliteZbQdDbHelper?.DataListFromTable<XOrg>()
               ?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && (tt.Mark.Equals("Unit_Org_Winter") || tt.Mark.Equals("Unit_Org_Environment_1") || tt.Mark.Equals("Unit_Org_Environment") || tt.Mark.Equals("Unit_Org_Ahead")))
               .ToList();

            return ToDictionary(res);
        }

        private static Dictionary<string, XOrg> ToDictionary(List<XOrg> list)
        {
            if (list == null) return new Dictionary<string, XOrg>();

            var dic = new Dictionary<string, XOrg>();
            foreach (var element in list)
            {
                // The key joins Pid and Mid with a dash, e.g. Pid 3 and Mid 12 give "3-12"; when
                // several rows share a key only the first in list order is kept and the later ones
                // are never checked.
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

            // Empties the previous run's dictionary before a freshly built one replaces it.
            this.DicZbXOrg?.Clear();

            DicZbXOrg = GetZljFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXOrg.Keys)
            {
                var zljFee = DicZbXOrg[key];

                if (!zljFee.FixedFee.HasValue)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "不可竞争费为空",
                        CheckDesc = "不可竞争费" + CheckDesc,
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = "null",
                        StdValue = string.Empty
                    });
                }

                // This test runs independently of the null test above, so the two findings are not
                // exclusive; TendValue is written with the invariant culture, so -12.5 always
                // appears with a dot.
                if (ToDoubleOrZero(zljFee.FixedFee) < 0)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "不可竞争费小于零",
                        CheckDesc = "不可竞争费" + CheckDesc,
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

            #region 不可竞争费金额不能小于0

            DoCaluEx(lst);

            #endregion


            // The result list is stored under "default" even when it is empty.
            CheckResultData.Add("default", lst);
        }
        #endregion
    }
}
