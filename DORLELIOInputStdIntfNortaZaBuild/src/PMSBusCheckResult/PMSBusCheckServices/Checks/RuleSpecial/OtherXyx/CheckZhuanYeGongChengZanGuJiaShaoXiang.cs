/*
 * Reports XUnitLimited rows from the filtered list that are not found in XUnitLimitedList.
 * InitData keeps FilterZbList<XUnitLimited>() in _zhaoBiaoList, calls GetXUnitLimited, and indexes
 * XUnitLimitedList into _touBiaoDictionary by GetKey. InternalCheck emits a CheckResultData for
 * each filtered row whose key is absent. DoCalu files the list under "default".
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
   public class CheckZhuanYeGongChengZanGuJiaShaoXiang:CheckBaseCode
    {
        /// <summary>
        /// Rows to be checked; each must appear in _touBiaoDictionary, or it is reported.
        /// </summary>
        private IList<XUnitLimited> _zhaoBiaoList;
        /// <summary>
        /// Lookup over XUnitLimitedList; only its keys are used.
        /// </summary>
        private IDictionary<string, XUnitLimited> _touBiaoDictionary;

        private string GetKey(XUnitLimited xUnitLimited)
        {
            // Mid, Pid, Name, Warning, formatted amount and Remark joined by underscores. For
            // example, amounts that format differently, such as 100 and 100.5, give different
            // keys, so the row is reported.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}", xUnitLimited.Mid, xUnitLimited.Pid, xUnitLimited.Name, xUnitLimited.Warning,
                DoubletoString(xUnitLimited.SelfPay.Val()), xUnitLimited.Remark);
        }

        private void BuildTbClDictionary()
        {
            // ToDictionary throws if two rows in XUnitLimitedList share a key.
            _touBiaoDictionary = XUnitLimitedList.ToDictionary(GetKey);
        }

        private bool CheckInTb(XUnitLimited xUnitLimited)
        {

            return _touBiaoDictionary.ContainsKey(GetKey(xUnitLimited));
        }
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // Logs a warning and returns with no results when data is missing.
            if (_touBiaoDictionary == null || _zhaoBiaoList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
                return;
            }
            // CheckDesc gets this check's CheckName property, while CheckName is set from
            // GetCheckName(Mid, Pid).
            resultList.AddRange(_zhaoBiaoList.Where(xUnitLimited => !CheckInTb(xUnitLimited)).Select(xUnitLimited => new CheckResultData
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
            // Returns empty text unless obj is an XUnitLimited.
            return xUnitLimited != null ? "工程名称：" + xUnitLimited.Name + " 工程内容：" + xUnitLimited.Warning + " 金额：" + DoubletoString(xUnitLimited.SelfPay.Val()) + " 备注：" + xUnitLimited.Remark
                : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();

            _zhaoBiaoList = FilterZbList<XUnitLimited>();
            GetXUnitLimited();
            // Must follow GetXUnitLimited, since the dictionary is built from XUnitLimitedList.
            BuildTbClDictionary();
        }

        public override void DoCalu()
        {

            // Every call rebuilds the list and the dictionary.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);

        }
    }
}
