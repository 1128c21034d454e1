/*
 * Compares the Name of the OInfo entry whose Mark equals FeeMarkCode in the main database with the
 * entry under the same Mark from the Zb database, and adds one result row when the two names
 * differ. InitData, which DoCalu runs before DoCaluEx, fills both dictionaries.
 */
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 工程信息不一致
    /// </summary>
    public class CheckGcxxDiffZbInfo : CheckOtherXysBase
    {
        public CheckGcxxDiffZbInfo() : base()
        {

        }
        /// <summary>
        /// 清单值
        /// </summary>
        public string CalueValue { get; set; }
        /// <summary>
        /// 招标值
        /// </summary>
        public string TenValue { get; set; }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // A missing key on either side throws instead of reporting, so both databases must
            // hold an OInfo row with this Mark.
            if(!DicOInfo.ContainsKey(FeeMarkCode))
            {
                throw new Exception("缺少对应的检查项"+FeeMarkCode);
            }
            if (!DicZbOInfo.ContainsKey(FeeMarkCode))
            {
                throw new Exception("缺少对应的检查项" + FeeMarkCode);
            }
            var zbInfo = DicZbOInfo[FeeMarkCode];
            var qdInfo = DicOInfo[FeeMarkCode];
            // TenValue receives the main entry's Name and CalueValue the Zb entry's Name; both
            // stay on the properties after the call.
            TenValue = qdInfo.Name;
            CalueValue = zbInfo.Name;
            // Ordinal string equality; identical names end the check with no row.
            if(TenValue==CalueValue)
            {
                return;
            }
            var info = new CheckResultData() { CheckName = GetCheckName(), CheckDesc = CheckDesc, Code = string.Empty, Name = qdInfo.Name, TendValue = TenValue, StdValue = CalueValue };
            lst.Add(info);
        }
    }
}
