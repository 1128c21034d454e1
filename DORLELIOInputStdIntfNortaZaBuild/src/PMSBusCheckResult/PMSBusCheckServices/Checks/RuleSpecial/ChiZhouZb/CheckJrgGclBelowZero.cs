/*
 * Reports day-work detail rows of the bid file whose quantity is negative. InitData loads
 * XRgLimited rows from the bid database and keeps those marked as the start of the labour,
 * material or machine fee sections. DoCaluEx checks each kept row's Amount and appends a result
 * for every negative one; DoCalu runs InitData first, then DoCaluEx, and stores the list under
 * "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouZb
{
    /// <summary>
    /// 计日工明细工程量不能小于0
    /// </summary>
    public class CheckJrgGclBelowZero : CheckBaseCode
    {
        #region 属性

        /// <summary>
        /// 新招标文件
        /// </summary>
        public List<XRgLimited> DicZbXRgLimited { get; set; }

        /// <summary>
        /// 新招标文件
        /// </summary>
        /// <returns></returns>
        public List<XRgLimited> GetZljFeeList()
        {
            // The rows stay a plain list rather than being keyed, so rows sharing Pid and Mid are
            // each checked and can each be reported.
            var res = SqliteZbQdDbHelper?.DataListFromTable<XRgLimited>()
                ?.Where(item => !string.IsNullOrEmpty(item.Mark) && (item.Mark.Equals("Unit_WorkFeeBegin") || item.Mark.Equals("Unit_MaterialFeeBegin") || item.Mark.Equals("Unit_MachineFeeBegin")))
                .ToList();

            return res;
        }

        private static Dictionary<string, XRgLimited> ToDictionary(List<XRgLimited> list)
        {
            if (list == null) return new Dictionary<string, XRgLimited>();

            var dic = new Dictionary<string, XRgLimited>();
            foreach (var element in list)
            {
                // The key is Pid and Mid joined by a dash, e.g. Pid 2 and Mid 5 give "2-5", and
                // the first row with a given key wins.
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

            // Empties the list from an earlier run before a fresh one replaces it.
            this.DicZbXRgLimited?.Clear();

            DicZbXRgLimited = GetZljFeeList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            foreach (var zljFee in DicZbXRgLimited)
            {

                // Only a negative quantity is reported; there is no separate finding for a missing
                // Amount.
                if (ToDoubleOrZero(zljFee.Amount) < 0)
                {
                    // TendValue uses Amount.ToString() without a culture, so the decimal separator
                    // follows the current culture.
                    lst.Add(new CheckResultData
                    {
                        CheckName = "计日工明细工程量为负",
                        CheckDesc = CheckDesc ?? "",
                        Code = string.Empty,
                        Name = zljFee.Name,
                        TendValue = zljFee.Amount.ToString(),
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


            // Stored under "default" even when the list is empty.
            CheckResultData.Add("default", lst);
        }

        #endregion
    }
}
