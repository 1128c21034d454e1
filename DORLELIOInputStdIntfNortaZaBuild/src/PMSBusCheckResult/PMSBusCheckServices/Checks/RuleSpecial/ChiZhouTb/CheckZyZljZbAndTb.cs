/*
 * Compares the 暂列 amounts of the 投标 database with those of the 招标 database and collects a
 * CheckResultData row for each mismatch or missing item. InitData rebuilds four dictionaries from
 * both databases: top-level FeeRow entries marked "UnitOther_Zdje" and XLimited detail rows.
 * DoCaluEx then walks the 招标 keys and looks each one up on the 投标 side. DoCalu runs InitData
 * before DoCaluEx, which needs all four dictionaries set, and stores the list under "default".
 * Only keys present in 招标 are examined, so items that exist only in 投标 produce no row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckZyZljZbAndTb: CheckBaseCode
    {

        /// <summary>
        /// 投标暂定金额 最外层
        /// </summary>
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }
        /// <summary>
        /// 招标暂定金额 最外层
        /// </summary>
        public Dictionary<string, FeeRow> DicZbXFee { get; set; }

        /// <summary>
        /// 招标暂定金额 明细
        /// </summary>
        public Dictionary<string, XLimited> DicZbXLimited { get; set; }

        /// <summary>
        /// 投标暂定金额 明细
        /// </summary>
        public Dictionary<string, XLimited> DicTbXLimited { get; set; }
        public override void InitData()
        {
            base.InitData();
            // Each dictionary is replaced by a freshly built one, so a repeated run carries no
            // entries over from an earlier one.
            DicTbXFee?.Clear();
            DicTbXFee = GetZljList();

            DicZbXFee?.Clear();
            DicZbXFee = GetZbZljList();

            DicZbXLimited?.Clear();
            DicZbXLimited = GetZbZljMxList();

            DicTbXLimited?.Clear();
            DicTbXLimited = GetTbZljMxList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            // Top-level pass: a key found on both sides is reported when the SelfPay values,
            // converted to double, differ by more than DoubleRange; a key missing from 投标 gets a
            // row with empty values.
            foreach (var key in DicZbXFee.Keys)
            {
                var xFeeZb = DicZbXFee[key];
                FeeRow xfeeTb;
                if (DicTbXFee.TryGetValue(key, out xfeeTb))
                {
                    var xfeeTbObj = DicTbXFee[key];
                    // For example, 招标 1000.00 against 投标 999.50 differ by 0.5, which produces a
                    // row whenever DoubleRange is below 0.5.
                    if (Math.Abs(ToDoubleOrZero(xFeeZb.SelfPay) - ToDoubleOrZero(xfeeTbObj.SelfPay)) > DoubleRange)
                    {
                        CheckResultData data = new CheckResultData()
                        {
                            Code = string.Empty,
                            Name = xfeeTbObj.Name,
                            TendValue = DoubletoString(ToDoubleOrZero(xfeeTbObj.SelfPay)),
                            StdValue = DoubletoString(ToDoubleOrZero(xFeeZb.SelfPay)),
                            CheckName = GetCheckName(xfeeTbObj.Mid, xfeeTbObj.Pid),
                            CheckDesc = "暂列金额招投标对比(其他项目)"
                        };
                        lst.Add(data);
                    }
                }
                else
                {
                    CheckResultData data = new CheckResultData()
                    {
                        Code = string.Empty,
                        Name = xFeeZb.Name,
                        TendValue = string.Empty,
                        StdValue = string.Empty,
                        CheckName = GetCheckName(xFeeZb.Mid, xFeeZb.Pid),
                        CheckDesc = "暂列金额(其他项目)比招标少项"
                    };
                    lst.Add(data);
                }
            }

            // Detail pass keyed by Pid-Mid-Code. Here a difference exactly equal to DoubleRange is
            // also reported, and the amounts are written with SelfPay.ToString() rather than
            // DoubletoString.
            foreach (var key in DicZbXLimited.Keys)
            {
                var xLimitedZb = DicZbXLimited[key];
                XLimited xLimitedTb;
                if (DicTbXLimited.TryGetValue(key, out xLimitedTb))
                {
                    var xLimitedTbObj = DicTbXLimited[key];
                    if (Math.Abs(ToDoubleOrZero(xLimitedZb.SelfPay) - ToDoubleOrZero(xLimitedTbObj.SelfPay))>=DoubleRange)
                    {
                        CheckResultData data = new CheckResultData()
                        {
                            Code = xLimitedTbObj.Code,
                            Name = xLimitedTbObj.Name,
                            TendValue = xLimitedTbObj.SelfPay.ToString(),
                            StdValue = xLimitedZb.SelfPay.ToString(),
                            CheckName = GetCheckName(xLimitedZb.Mid, xLimitedZb.Pid),
                            CheckDesc = "暂列金明细招投标不一致"
                        };
                        lst.Add(data);
                    }
                }
                else
                {
                    CheckResultData data = new CheckResultData()
                    {
                        Code = string.Empty,
                        Name = xLimitedZb.Name,
                        TendValue = string.Empty,
                        StdValue = string.Empty,
                        CheckName = GetCheckName(xLimitedZb.Mid, xLimitedZb.Pid),
                        CheckDesc = "暂列金明细比招标少项"
                    };
                    lst.Add(data);
                }
            }
        }

        public override void DoCalu()
        {
            var list = new List<CheckResultData>();
            InitData();
            DoCaluEx(list);
            // Stores the collected rows under the key "default"; the list may be empty when
            // nothing differs.
            CheckResultData.Add("default", list);
        }


        public Dictionary<string, FeeRow> GetZljList()
        {
            // Keeps only rows whose Mark equals "UnitOther_Zdje" exactly, which is case-sensitive.
            // A null table result stays null here, and ToDictionary turns it into an empty
            // dictionary.
            var lst = SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Zdje")).ToList();
            return ToDictionary(lst);
        }
        public Dictionary<string, FeeRow> GetZbZljList()
        {
            // Applies the same filter to the 招标 database through SqliteZbQdDbHelper, so keys from
            // both sides line up.
            var lst = SqliteZbQdDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Zdje")).ToList();
            return ToDictionary(lst);
        }
        private static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            if (list == null)
            {
                return new Dictionary<string, FeeRow>();
            }
            var dic = new Dictionary<string, FeeRow>();
            foreach (var item in list)
            {
                // The key joins Pid and Mid, so Pid 3 and Mid 12 give "3-12". When two rows share
                // a key, only the first is kept.
                var key = $"{item.Pid}-{item.Mid}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, item);
                }
            }
            return dic;
        }

        public Dictionary<string, XLimited> GetTbZljMxList()
        {
            // Unlike the FeeRow loaders, this takes every XLimited row without filtering.
            var lst = SqliteDbHelper.DataListFromTable<XLimited>().ToList();
            return ToDictionary(lst);
        }

        public Dictionary<string, XLimited> GetZbZljMxList()
        {
            var lst = SqliteZbQdDbHelper.DataListFromTable<XLimited>().ToList();
            return ToDictionary(lst);
        }

        /// <summary>
        /// Keys are "Pid-Mid-Code", so bid and tender details pair up by unit and code; the first
        /// row with a key wins.
        /// </summary>
        private static Dictionary<string, XLimited> ToDictionary(List<XLimited> list)
        {
            if (list == null)
            {
                return new Dictionary<string, XLimited>();
            }
            var dic = new Dictionary<string, XLimited>();
            foreach (var item in list)
            {
                var key = $"{item.Pid}-{item.Mid}-{item.Code}";
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, item);
                }
            }
            return dic;
        }


    }
}
