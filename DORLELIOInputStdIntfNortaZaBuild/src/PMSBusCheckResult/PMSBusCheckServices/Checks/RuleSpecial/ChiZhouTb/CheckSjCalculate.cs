/*
 * Recomputes each tax row from the 副本 data and compares it with the stated amount. GetZljSumList
 * loads FeeRow rows marked "Sjjj" through SqliteDbHelper. ToDictionary keys them as "Pid-Mid" and
 * keeps the first of any duplicates. InitData stores the result in DicTbXFee. DoCaluEx reports
 * rows whose SelfPay differs from ExtraRemark × FixedFee ÷ 100 by more than DoubleRange. DoCalu
 * calls InitData first and stores the results under "default".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;
using System;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    /// <summary>
    /// 税金计算(缓存内直接计算)
    /// </summary>
    public class CheckSjCalculate:CheckBaseCode
    {
        
        /// <summary>
        /// 副本税金缓存
        /// </summary>
        public Dictionary<string, FeeRow> DicTbXFee { get; set; }

        

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //---------------
            //税金费用数据缓存 副本节点
            DicTbXFee?.Clear();
            // The returned dictionary is never null, because ToDictionary turns a null list into
            // an empty one.
            DicTbXFee = GetZljSumList();
        }


        /// <summary>
        /// 具体计算方法
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var key in DicTbXFee.Keys)
            {
                var fbXFee = DicTbXFee[key];
                double expectedTax = 0;
                // FixedFee is treated as a percentage. For example, ExtraRemark "100000" and
                // FixedFee "9" give an expected tax of 9000.
                expectedTax = ToDoubleOrZero(fbXFee.ExtraRemark) * ToDoubleOrZero(fbXFee.FixedFee) / 100;
               
                
                // With an expected tax of 9000, a SelfPay of "9000.4" is reported only if
                // DoubleRange is below 0.4.
                if (Math.Abs(expectedTax - ToDoubleOrZero(fbXFee.SelfPay)) > DoubleRange)
                {
                    CheckResultData cr = new CheckResultData { CheckName = GetCheckName(fbXFee.Mid, fbXFee.Pid) };
                    cr.CheckDesc = CheckDesc ?? "";
                    cr.Code = string.Empty;
                    cr.Name = fbXFee.Name;
                    // Both values go through DoubletoString, so the tendered and standard figures
                    // are formatted the same way.
                    cr.TendValue = DoubletoString( ToDoubleOrZero(fbXFee.SelfPay)) ;
                    cr.StdValue = DoubletoString(ToDoubleOrZero(expectedTax));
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



        /// <summary>
        /// 获取副本税金列表数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, FeeRow> GetZljSumList()
        {
            var list = SqliteDbHelper.DataListFromTable<FeeRow>()?.Where(a => !string.IsNullOrEmpty(a.Mark) && a.Mark.Equals("Sjjj")).ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        static Dictionary<string, FeeRow> ToDictionary(List<FeeRow> list)
        {
            if (list == null)
            {
                return new Dictionary<string, FeeRow>();
            }


            var retDic = new Dictionary<string, FeeRow>();
            foreach (var i in list)
            {
                // The key format matches CheckSjBelowZb: Pid "3" and Mid "12" give "3-12", and a
                // null part renders as empty.
                var str = string.Format("{0}-{1}", i.Pid, i.Mid);
                // A repeated key keeps its first row, so a duplicate row is never checked.
                if (!retDic.ContainsKey(str))
                {
                    retDic.Add(str, i);
                }
                
            }
            
            return retDic;
        }
    }
}
