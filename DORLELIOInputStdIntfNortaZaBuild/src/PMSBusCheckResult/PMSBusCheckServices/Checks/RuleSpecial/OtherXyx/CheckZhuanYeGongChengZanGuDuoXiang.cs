/*
 * Reports XUnitLimited rows in XUnitLimitedList that have no counterpart in the filtered list.
 * InitData calls GetXUnitLimited and then builds _zhaoBiaoDictionary from
 * FilterZbList<XUnitLimited>() using GetKey. InternalCheck checks each XUnitLimitedList row
 * against it and emits one CheckResultData per miss. DoCalu stores the results under the key
 * "default".
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
   public class CheckZhuanYeGongChengZanGuDuoXiang:CheckBaseCode
    {
        /// <summary>
        /// Built from the filtered list on every InitData call.
        /// </summary>
        private IDictionary<string, XUnitLimited> _zhaoBiaoDictionary;

        private string GetKey(XUnitLimited xUnitLimited)
        {
            // Six fields joined with underscores: Mid, Pid, Name, Warning,
            // DoubletoString(SelfPay.Val()) and Remark. A change in any of them, such as the
            // amount, makes the row unmatched.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}", xUnitLimited.Mid, xUnitLimited.Pid, xUnitLimited.Name, xUnitLimited.Warning,
                DoubletoString(xUnitLimited.SelfPay.Val()), xUnitLimited.Remark);
        }

        private void BuildZbClDictionary()
        {
            // ToDictionary throws when two filtered rows produce the same key.
            _zhaoBiaoDictionary = FilterZbList<XUnitLimited>().ToDictionary(GetKey);
        }

        private bool CheckInTb(XUnitLimited xUnitLimited)
        {

            // Searches the dictionary of filtered rows.
            return _zhaoBiaoDictionary.ContainsKey(GetKey(xUnitLimited));
        }
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // Logs a warning and adds nothing when either collection is null.
            if (_zhaoBiaoDictionary == null || XUnitLimitedList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
                return;
            }

            // CheckDesc is this check's own CheckName; the result's CheckName is taken from
            // GetCheckName.
            resultList.AddRange(XUnitLimitedList.Where(xUnitLimited => !CheckInTb(xUnitLimited)).Select(xUnitLimited => new CheckResultData
            {
                Code = xUnitLimited.Code,
                Name = xUnitLimited.Name,
                TendValue = TendValue(xUnitLimited),
                StdValue = CaluValue(xUnitLimited),
                CheckName = GetCheckName(xUnitLimited.Mid, xUnitLimited.Pid),
                CheckDesc = CheckName
            }));
        }

        public override string CaluValue(object obj)
        {

            var xUnitLimited = obj as XUnitLimited;
            // Null or a type other than XUnitLimited yields empty text.
            if (xUnitLimited == null) return string.Empty;
            return "工程名称：" + xUnitLimited.Name + " 工程内容：" + xUnitLimited.Warning + " 金额：" + DoubletoString(xUnitLimited.SelfPay.Val()) + " 备注：" + xUnitLimited.Remark;
        }

        public override void InitData()
        {
            base.InitData();
            GetXUnitLimited();
            // Runs after GetXUnitLimited, so both sides are loaded before InternalCheck.
            BuildZbClDictionary();
        }

        public override void DoCalu()
        {

            // Data is reloaded on each call.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);

        }
    }
}
