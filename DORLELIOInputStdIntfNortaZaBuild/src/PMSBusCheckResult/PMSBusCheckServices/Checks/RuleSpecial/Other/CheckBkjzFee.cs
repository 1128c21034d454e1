/*
 * Compares the self-paid amount (SelfPay) of OOther rows between the 投标 database, read through
 * GetOOtherList, and the 招标 database, read through SqliteZbQdDbHelper. InitData loads both sides,
 * drops some rows by their Mark and keys each side by "Pid-Uid". DoCaluEx then walks the 投标 keys
 * and reports every pair whose amounts differ. DoCalu must run InitData before DoCaluEx, because
 * DoCaluEx reads the two dictionaries that InitData builds.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.Other
{
    /// <summary>
    /// 清单规则-包括（单项）的其他项目的一些相关校核
    /// </summary>
    public class CheckBkjzFee : CheckBaseCode
    {
        /// <summary>
        /// 招标区字典
        /// </summary>
        public Dictionary<string, OOther> DicZbOOther { get; set; }
        /// <summary>
        /// 投标区字典
        /// </summary>
        public Dictionary<string, OOther> DicOOther { get; set; }

        /// <summary>
        /// 获得招标招标的all-clause
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, OOther> GetZbOOtherList()
        {
            // Keeps rows whose Mark is neither PrjZdje nor PrjCbh, plus any row marked PrjYzgc. A
            // missing helper or table yields null, which ToDictionary turns into an empty
            // dictionary.
            var list = SqliteZbQdDbHelper?.DataListFromTable<OOther>()?.Where(tt => !(DefineMarkCode.PrjZdje.Equals(tt.Mark) || DefineMarkCode.PrjCbh.Equals(tt.Mark)) || DefineMarkCode.PrjYzgc.Equals(tt.Mark)).ToList();

            return ToDictionary(list);
        }

        /// <summary>
        /// 生成字典
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static Dictionary<string, OOther> ToDictionary(List<OOther> list)
        {
            if (list == null)
            {
                return new Dictionary<string, OOther>();
            }
            var dic = new Dictionary<string, OOther>();
            foreach (var oOther in list)
            {
                // For Pid 3 and Uid 7 the key is "3-7". When two rows share a key, only the first
                // is kept and later ones are dropped.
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
            // Any dictionaries from an earlier run are emptied before new ones replace them below.
            DicOOther?.Clear();
            DicZbOOther?.Clear();
            var list = GetOOtherList();
            // Uses the same Mark filter as GetZbOOtherList, so both dictionaries hold the same
            // kinds of rows and their keys can match.
            var listTemp = list?.Where(tt => !(DefineMarkCode.PrjZdje.Equals(tt.Mark) || DefineMarkCode.PrjCbh.Equals(tt.Mark)) || DefineMarkCode.PrjYzgc.Equals(tt.Mark)).ToList();

            DicOOther = ToDictionary(listTemp);
            DicZbOOther = GetZbOOtherList();
        }

        /// <summary>
        /// 校核内部代码
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicOOther.Keys)
            {
                var tbOther = DicOOther[key];
                // Rows present on only one side are skipped, so a missing or extra item is never
                // reported by this check.
                if (DicZbOOther.ContainsKey(key))
                {
                    var zbOther = DicZbOOther[key];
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
            // The collected list, even when empty, is stored under the key "default".
            CheckResultData.Add("default", lst);
        }
    }
}
