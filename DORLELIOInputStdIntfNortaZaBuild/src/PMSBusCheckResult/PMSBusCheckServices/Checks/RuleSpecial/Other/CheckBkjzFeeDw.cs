/*
 * Compares the self-paid amount (SelfPay) of QOther rows between the 投标 database, read through
 * GetQOtherList, and the 招标 database, read through SqliteZbQdDbHelper. InitData filters both sides
 * by Mark and keys them by "Pid-Uid". DoCaluEx then reports each key found on both sides whose
 * amounts differ. DoCalu calls InitData first because DoCaluEx reads the dictionaries that
 * InitData fills.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.Other
{
    /// <summary>
    /// 清单规则-包括（单项）的其他项目的一些相关校核
    /// </summary>
    public class CheckBkjzFeeDw : CheckBaseCode
    {
        /// <summary>
        /// 招标区字典
        /// </summary>
        public Dictionary<string, QOther> DicZbQOther { get; set; }

        /// <summary>
        /// 投标区字典
        /// </summary>
        public Dictionary<string, QOther> DicQOther { get; set; }


        /// <summary>
        /// 获得招标招标的all-clause
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, QOther> GetZbQOtherList()
        {
            // Drops rows marked "Single_Zdje" or "Single_Cbh" and keeps rows marked "Single_Yzgc".
            // A null helper or table gives null, which ToDictionary maps to an empty dictionary.
            var list = SqliteZbQdDbHelper?.DataListFromTable<QOther>()?.Where(tt => !("Single_Zdje".Equals(tt.Mark) || "Single_Cbh".Equals(tt.Mark)) || "Single_Yzgc".Equals(tt.Mark)).ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// 生成字典
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static Dictionary<string, QOther> ToDictionary(List<QOther> list)
        {
            if (list == null)
            {
                return new Dictionary<string, QOther>();
            }
            var dic = new Dictionary<string, QOther>();
            foreach (var oOther in list)
            {
                // Pid 12 and Uid 4 give the key "12-4". On a repeated key the first row wins and
                // later rows are ignored.
                var sKey = string.Format("{0}-{1}", oOther.Pid, oOther.Uid); //生成key的形式
                if (!dic.ContainsKey(sKey))
                {
                    dic.Add(sKey, oOther);
                }
            }
            return dic;
        }



        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Dictionaries left from a previous run are emptied before being replaced by the new
            // ones built below.
            DicQOther?.Clear();
            DicZbQOther?.Clear();
            var list = GetQOtherList();
            // The 投标 rows use the same Mark filter as GetZbQOtherList, so matching keys describe
            // comparable rows.
            DicQOther = ToDictionary(list?.Where(tt => !("Single_Zdje".Equals(tt.Mark) || "Single_Cbh".Equals(tt.Mark)) || "Single_Yzgc".Equals(tt.Mark)).ToList());
            DicZbQOther = GetZbQOtherList();
        }

        /// <summary>
        /// 校核内部代码
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicQOther.Keys)
            {
                var tbOther = DicQOther[key];
                // Keys present on only one side are not reported.
                if (DicZbQOther.ContainsKey(key))
                {
                    var zbOther = DicZbQOther[key];
                    if (Math.Abs(ToDoubleOrZero(tbOther.SelfPay) - ToDoubleOrZero(zbOther.SelfPay)) > 1e-6)
                    {
                        CheckResultData dt = new CheckResultData
                        {
                            CheckName = "其他项目",
                            CheckDesc = CheckDesc + "(其他项目)",
                            Code = string.Empty,
                            Name = tbOther.Name,
                            TendValue = DoubletoString(ToDoubleOrZero(tbOther.SelfPay)),
                            StdValue = DoubletoString(ToDoubleOrZero(zbOther.SelfPay))
                        };
                        lst.Add(dt);
                    }
                }
            }
        }
        /// <summary>
        /// 校核计算
        /// </summary>
        /// <returns></returns>
        public override void DoCalu()
        {
            List<CheckResultData> lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            // The result list, empty or not, is stored under the key "default".
            CheckResultData.Add("default", lst);
        }
    }
}
