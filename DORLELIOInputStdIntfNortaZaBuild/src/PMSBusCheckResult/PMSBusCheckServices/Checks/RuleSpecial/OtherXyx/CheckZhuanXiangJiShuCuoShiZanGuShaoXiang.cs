/*
 * Reports XTecLimited rows from the filtered list whose key is missing from XTecLimitedList.
 * InitData stores FilterZbList<XTecLimited>() in _zhaoBiaoList, calls GetXTecLimited, and builds
 * _touBiaoDictionary from XTecLimitedList. InternalCheck tests each filtered row against that
 * dictionary and emits a CheckResultData for each miss. DoCalu runs these steps in order and
 * stores the results under "default".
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
    public class CheckZhuanXiangJiShuCuoShiZanGuShaoXiang:CheckBaseCode
    {
        /// <summary>
        /// Source of the rows being checked; filled in InitData.
        /// </summary>
        private IList<XTecLimited> _zhaoBiaoList;
        /// <summary>
        /// Keyed by GetKey over XTecLimitedList; only used for membership tests.
        /// </summary>
        private IDictionary<string, XTecLimited> _touBiaoDictionary;


        private string GetKey(XTecLimited xTecLimited)
        {
            // Key of Mid, Pid, Name, Warning, formatted amount and Remark, joined by underscores.
            // For example, with Remark "r", a row yields "Mid_Pid_Name_Warning_<amount>_r", with
            // each field's value in place. Code plays no part.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}",xTecLimited.Mid,xTecLimited.Pid,xTecLimited.Name,xTecLimited.Warning,
                DoubletoString(xTecLimited.SelfPay.Val()),xTecLimited.Remark);
        }

        private void BuildTbClDictionary()
        {
            // ToDictionary throws if XTecLimitedList holds two rows with one key.
            _touBiaoDictionary = XTecLimitedList.ToDictionary(GetKey);
        }

        private bool CheckInTb(XTecLimited xTecLimited)
        {

            return _touBiaoDictionary.ContainsKey(GetKey(xTecLimited));
        }
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // Missing data is only logged; the method adds nothing.
            if (_touBiaoDictionary == null || _zhaoBiaoList==null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专项技术措施暂估价及结算价表");
                return;
            }

            // CheckDesc copies this check's CheckName property, while the result's CheckName comes
            // from GetCheckName(Mid, Pid).
            resultList.AddRange(_zhaoBiaoList.Where(xTecLimited=>!CheckInTb(xTecLimited)).Select(xTecLimited => new CheckResultData
            {
                Code = xTecLimited.Code,
                Name = xTecLimited.Name,
                TendValue = TendValue(xTecLimited),
                StdValue = CaluValue(xTecLimited),
                CheckName = GetCheckName(xTecLimited.Mid, xTecLimited.Pid),
                CheckDesc = CheckName
            }));
        }
        public override string CaluValue(object obj)
        {
            XTecLimited xTecLimited = obj as XTecLimited;
            // Non-XTecLimited input, including null, gives empty text.
            return xTecLimited != null ? "工程名称：" + xTecLimited.Name + " 工程内容：" + xTecLimited.Warning + " 金额：" + DoubletoString(xTecLimited.SelfPay.Val()) + " 备注：" +xTecLimited.Remark
                : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();
            _zhaoBiaoList = FilterZbList<XTecLimited>();
            GetXTecLimited();
            // Needs GetXTecLimited to have run first, since the dictionary is built from
            // XTecLimitedList.
            BuildTbClDictionary();
        }

        public override void DoCalu()
        {

            // InitData repeats on every run, rebuilding the list and the dictionary.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);

        }
    }
}
