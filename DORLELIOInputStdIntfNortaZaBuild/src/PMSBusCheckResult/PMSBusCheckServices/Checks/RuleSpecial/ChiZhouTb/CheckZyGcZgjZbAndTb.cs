/*
 * Compares SelfPay amounts at two levels between two stores: SqliteZbQdDbHelper (the Zb side) and
 * SqliteDbHelper (the Tb side). Fee rows marked "UnitOther_Zygczgj" are matched by Pid-Mid, and
 * XUnitLimited detail rows by Pid-Mid-Code. InitData loads all four dictionaries, and DoCaluEx
 * walks only the Zb keys. A Zb key with no Tb match is reported as a missing item. A matched pair
 * whose SelfPay values differ beyond DoubleRange is reported with the Tb value as TendValue and
 * the Zb value as StdValue. Keys that exist only on the Tb side produce no result.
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
    public class CheckZyGcZgjZbAndTb : CheckBaseCode
    {
        /// <summary>
        /// Tb fee rows from SqliteDbHelper, keyed "Pid-Mid"; DoCaluEx looks them up for each Zb
        /// key.
        /// </summary>
        public Dictionary<string, FeeRow> DicTbXFee
        {
            get;set;
        }
        /// <summary>
        /// Zb fee rows from SqliteZbQdDbHelper, keyed "Pid-Mid"; its keys drive the first loop of
        /// DoCaluEx.
        /// </summary>
        public Dictionary<string, FeeRow> DicZbXFee
        {
            get;set;
        }

        /// <summary>
        /// Zb detail rows keyed "Pid-Mid-Code"; its keys drive the second loop of DoCaluEx.
        /// </summary>
        public Dictionary<string, XUnitLimited> DicZbXUnitLimited
        {
            get; set;
        }

        public Dictionary<string, XUnitLimited> DicTbXUnitLimited
        {
            get; set;
        }

        public override void InitData()
        {
            base.InitData();

            // Each dictionary is cleared before being replaced, which also empties it for any
            // caller still holding the old instance.
            DicTbXFee?.Clear();
            DicTbXFee = this.GetZgjList();

            DicZbXFee?.Clear();
            DicZbXFee = this.GetZbZgjList();

            DicZbXUnitLimited?.Clear();
            DicZbXUnitLimited = this.GetZbZgjMxList();

            DicTbXUnitLimited?.Clear();
            DicTbXUnitLimited = this.GetTbZgjMxList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var code in DicZbXFee.Keys)
            {
                var zbItem = DicZbXFee[code];
                // TryGetValue already fetches the Tb row into tbTtem; the indexer read below
                // returns the same row.
                if (DicTbXFee.TryGetValue(code, out FeeRow tbTtem))
                {
                    var item = DicTbXFee[code];
                    // Fee rows must differ by more than DoubleRange, so a difference exactly equal
                    // to it passes here. The detail comparison below uses >= and would flag that
                    // same difference. For example, Zb 1000 and Tb 999.5 differ by 0.5 and are
                    // reported when DoubleRange is below 0.5.
                    if (Math.Abs(ToDoubleOrZero(zbItem.SelfPay) - ToDoubleOrZero(item.SelfPay)) > DoubleRange)
                    {
                        var result = new CheckResultData() { CheckName = GetCheckName(item.Mid, item.Pid), CheckDesc = "暂估价招投标对比(其他项目)" };
                        result.Code = string.Empty;
                        result.Name = item.Name;
                        result.TendValue = DoubletoString(ToDoubleOrZero(item.SelfPay));
                        result.StdValue = DoubletoString(ToDoubleOrZero(zbItem.SelfPay));
                        lst.Add(result);
                    }
                }
                else
                {
                    var result = new CheckResultData() { CheckName = GetCheckName(zbItem.Mid, zbItem.Pid), CheckDesc = "专业工程暂估价(其他项目)比招标少项" };
                    result.Code = string.Empty;
                    result.Name = zbItem.Name;
                    result.TendValue = string.Empty;
                    result.StdValue = string.Empty;
                    lst.Add(result);
                }
            }

            foreach (var detailKey in DicZbXUnitLimited.Keys)
            {
                var zbItem = DicZbXUnitLimited[detailKey];
                // Details are keyed by "Pid-Mid-Code", so each detail row under a pair is matched
                // with the row of the same code on the other side.
                if (DicTbXUnitLimited.TryGetValue(detailKey, out XUnitLimited tbItem))
                {
                    var item = DicTbXUnitLimited[detailKey];
                    if (Math.Abs(ToDoubleOrZero(zbItem.SelfPay) - ToDoubleOrZero(item.SelfPay)) >= DoubleRange)
                    {
                        var result = new CheckResultData() { CheckName = GetCheckName(zbItem.Mid, zbItem.Pid), CheckDesc = "暂估价明细招投标不一致" };
                        result.Code = item.Code;
                        result.Name = item.Name;
                        // Detail values use the plain ToString of SelfPay rather than
                        // DoubletoString as the fee-row results do, so the two kinds of result may
                        // format numbers differently.
                        result.TendValue = item.SelfPay.ToString();
                        result.StdValue = zbItem.SelfPay.ToString();
                        lst.Add(result);
                    }
                }
                else
                {
                    // Reached when a Zb detail key has no Tb row; both values are left empty.
                    var result = new CheckResultData() { CheckName = GetCheckName(zbItem.Mid, zbItem.Pid), CheckDesc = "暂估价明细比招标少项" };
                    result.Code = string.Empty;
                    result.Name = zbItem.Name;
                    result.TendValue = string.Empty;
                    result.StdValue = string.Empty;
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
        public Dictionary<string, FeeRow> GetZgjList()
        {
            // Rows with a null or empty Mark are dropped before Equals is called, so Equals never
            // runs on null. Only an exact, case-sensitive "UnitOther_Zygczgj" passes.
            var result = SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Zygczgj"))?.ToList();
            return ToDictionary(result);
        }

        /// <summary>
        /// 招标数据对比库
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetZbZgjList()
        {
            var result = this.SqliteZbQdDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("UnitOther_Zygczgj"))?.ToList();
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
                // For example, Pid 3 and Mid 7 give the key "3-7". Only the first row with that
                // pair is kept, so a second fee row for the same pair is never compared.
                var key = string.Format("{0}-{1}", r.Pid, r.Mid);
                if (!result.ContainsKey(key))
                {
                    result.Add(key, r);
                }
            }

            return result;
        }

        public Dictionary<string, XUnitLimited> GetTbZgjMxList()
        {
            var list = SqliteDbHelper.DataListFromTable<XUnitLimited>().ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// 招标数据对比库
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, XUnitLimited> GetZbZgjMxList()
        {
            var list = this.SqliteZbQdDbHelper.DataListFromTable<XUnitLimited>().ToList();
            return ToDictionary(list);
        }

        private static Dictionary<string, XUnitLimited> ToDictionary(List<XUnitLimited> list)
        {
            if (list == null)
            {
                return new Dictionary<string, XUnitLimited>();
            }

            var result = new Dictionary<string, XUnitLimited>();

            foreach (var r in list)
            {
                // Code is part of the key, so only rows repeating the same code under one pair are
                // dropped silently by the ContainsKey test.
                var key = string.Format("{0}-{1}-{2}", r.Pid, r.Mid, r.Code);
                if (!result.ContainsKey(key))
                {
                    result.Add(key, r);
                }
            }

            return result;
        }
    }
}
