/*
 * Compares tax rows marked "Sjjj" read through SqliteZbQdDbHelper (the 正本 side) with those read
 * through SqliteDbHelper (the 副本 side). ToDictionary keys both sets as "Pid-Mid", keeping the
 * first row when a key repeats. DoCaluEx walks the 正本 keys. A key absent on the 副本 side is
 * reported as a missing tax entry; otherwise a 副本 FixedFee lower than the 正本 FixedFee is reported.
 * Keys present only on the 副本 side are never examined. DoCalu runs InitData first and stores the
 * results under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckSjBelowZb:CheckBaseCode
    {

        /// <summary>
        /// 正本税金缓存
        /// </summary>
        public Dictionary<string, FeeRow> DicZbXFee { get; set; } 

        /// <summary>
        /// 副本税金缓存
        /// </summary>
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }

        /// <summary>
        /// 获取正本税金列表数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetZbSjFeeList()
        {
            // If the helper or the table read is null, the list is null and ToDictionary returns
            // an empty dictionary. In that case DoCaluEx produces no results at all.
            var list = SqliteZbQdDbHelper?.DataListFromTable<FeeRow>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("Sjjj")).ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// 获取副本税金列表数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetTbSjFeeList()
        {
            var list = SqliteDbHelper?.DataListFromTable<FeeRow>()?.Where(tt => !string.IsNullOrEmpty(tt.Mark) && tt.Mark.Equals("Sjjj")).ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            // A null list becomes an empty dictionary, so callers always receive a usable
            // dictionary.
            if (list == null)
            {
                return new Dictionary<string, FeeRow>();
            }


            var retDic = new Dictionary<string, FeeRow>();
            foreach (var i in list)
            {
                // The key joins Pid and Mid with a dash: Pid "3" and Mid "12" give "3-12".
                // string.Format renders a null part as empty, so a null Pid gives "-12".
                var str = string.Format("{0}-{1}", i.Pid, i.Mid);
                // Only the first row seen for a key is kept. Later duplicates are ignored rather
                // than throwing, as Dictionary.Add would for a repeated key.
                if (!retDic.ContainsKey(str))
                {
                    retDic.Add(str, i);
                 }  
            }
            
            return retDic;
        }

       
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //---------------
            //正本
            DicZbXFee?.Clear();
            DicZbXFee = GetZbSjFeeList(); 
            //副本
            DicTbXFee?.Clear();
            DicTbXFee = GetTbSjFeeList();
        }


        /// <summary>
        /// 具体计算方法
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicZbXFee.Keys)
            {
                var zb = DicZbXFee[key];
                // The 副本 side has no row for this key. The 正本 FixedFee is reported as the standard
                // value with an empty tendered value.
                if (!DicTbXFee.TryGetValue(key, out var fb))
                {
                    //正本存在 副本不存在
                    CheckResultData cr = new CheckResultData { CheckName = "专业缺少税金"  };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = zb.Name;
                    cr.TendValue = string.Empty;
                    cr.StdValue = zb.FixedFee.ToString(); 
                    lst.Add(cr);
                    // Skips the rate comparison, which needs a 副本 row.
                    continue;
                }
               

                // This lookup returns the same row already held in fb.
                var fbXFee = DicTbXFee[key];
                // No DoubleRange tolerance applies here, and an equal rate passes. A 副本 value of
                // "9" against a 正本 value of "9.5" is reported.
                if (ToDoubleOrZero(fbXFee.FixedFee) < ToDoubleOrZero(zb.FixedFee))//比较规则：1.副本综合税率不得低于正本综合税率；2.不满足时生成检查报告定位
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(fbXFee.Mid, fbXFee.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = fbXFee.Name;
                    cr.TendValue = ToDoubleOrZero(fbXFee.FixedFee).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    cr.StdValue = ToDoubleOrZero(zb.FixedFee).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    lst.Add(cr);
                }
            }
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
