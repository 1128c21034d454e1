/*
 * Reports bill items of the bid file whose management fee or profit total is missing or negative.
 * InitData loads BillDivisionItem rows from the bid database, keeps those whose Type equals 8 and
 * indexes them by Pid and Mid. DoCaluEx walks that index and runs four independent tests per item,
 * appending one result for each that fires. DoCalu runs InitData, then DoCaluEx, and stores the
 * list under "default", so DicZbXFbfx must be built before DoCaluEx reads it.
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
    /// 当招标文件清单中清单项目的“管理费”栏目中的总价为空或小于0时，则报错；
    /// 当清单项目的“利润”栏目中的总价为空或小于0时，则报错
    /// </summary>
    public class CheckGlflrBelowZero : CheckBaseCode
    {
        #region 属性

        /// <summary>
        /// 新招标文件
        /// </summary>
        public Dictionary<string, BillDivisionItem> DicZbXFbfx { get; set; }

        /// <summary>
        /// 新招标文件
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, BillDivisionItem> GetZljFeeList()
        {
            // A null SqliteZbQdDbHelper makes the whole chain null, and ToDictionary turns that
            // into an empty dictionary, leaving nothing to report.
            var res = SqliteZbQdDbHelper?.DataListFromTable<BillDivisionItem>()
                ?.Where(tt => tt.Type.Equals(8L))
                .ToList();

            return ToDictionary(res);
        }

        private static Dictionary<string, BillDivisionItem> ToDictionary(List<BillDivisionItem> list)
        {
            if (list == null) return new Dictionary<string, BillDivisionItem>();

            var dic = new Dictionary<string, BillDivisionItem>();
            foreach (var element in list)
            {
                // The key is Pid and Mid joined by a dash, e.g. Pid 4 and Mid 9 give "4-9"; if two
                // items share it only the first in list order is kept and checked.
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

            // Empties the dictionary from an earlier run before it is replaced by the one built
            // below.
            this.DicZbXFbfx?.Clear();

            DicZbXFbfx = GetZljFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXFbfx.Keys)
            {
                var zljFee = DicZbXFbfx[key];

                // Each finding names the item through Name and leaves Code and StdValue empty; a
                // null value is reported with the literal text "null".
                if (!zljFee.ManagementFee.HasValue)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "管理费为空",
                        CheckDesc = "清单项目" + CheckDesc,
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = "null",
                        StdValue = string.Empty
                    });
                }

                // Independent of the null test above, so one field can yield both findings; the
                // negative value is written with the invariant culture, e.g. -3.5 with a dot.
                if (ToDoubleOrZero(zljFee.ManagementFee) < 0)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "管理费小于零",
                        CheckDesc = "清单项目" + CheckDesc,
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = ToDoubleOrZero(zljFee.ManagementFee).ToString(CultureInfo.InvariantCulture),
                        StdValue = string.Empty
                    });
                }

                #region 利润

                // The profit findings are read from LaborFee; with the two management-fee tests
                // this gives an item at most four result rows.
                if (!zljFee.LaborFee.HasValue)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "利润为空",
                        CheckDesc = "清单项目" + CheckDesc,
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = "null",
                        StdValue = string.Empty
                    });
                }

                if (ToDoubleOrZero(zljFee.LaborFee) < 0)
                {
                    lst.Add(new CheckResultData
                    {
                        CheckName = "利润小于零",
                        CheckDesc = "清单项目" + CheckDesc,
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = ToDoubleOrZero(zljFee.LaborFee).ToString(CultureInfo.InvariantCulture),
                        StdValue = string.Empty
                    });
                }

                #endregion
            }
        }

        /// <inheritdoc />
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();

            DoCaluEx(lst);


            // The result list is stored under "default" even when no item failed.
            CheckResultData.Add("default", lst);
        }

        #endregion
    }
}
