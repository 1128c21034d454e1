/*
 * Reports XLimited rows from the filtered list that have no matching row in XLimitedList. DoCalu
 * drives everything. InitData fills _zhaoBiaoList from FilterZbList, calls GetXLimited, and then
 * builds _touBiaoDictionary from XLimitedList, keyed by GetKey. InternalCheck turns each unmatched
 * row into one CheckResultData, and the batch is stored under "default". Two rows match only when
 * every key field is equal, including the formatted amount and the remark.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
    public class CheckZanLieJinEMingXiShaoXiang : CheckBaseCode
    {
        /// <summary>
        /// Set by FilterZbList in InitData. Each row is looked up in _touBiaoDictionary, and each
        /// row not found there is reported.
        /// </summary>
        private IList<XLimited> _zhaoBiaoList;
        private IDictionary<string, XLimited> _touBiaoDictionary;

        /// <summary>
        /// XLimited 对象的关键词
        /// </summary>
        private string GetKey(XLimited xLimited)
        {
            // Joins seven fields with underscores, and null fields become empty text. For example,
            // Mid 1, Pid 2, Code "A", Name "N", Unit "m" and Remark "r" give
            // "1_2_A_N_m_<amount>_r". The amount is SelfPay.Val() passed through DoubletoString,
            // so rows that differ only in amount do not match.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", xLimited.Mid, xLimited.Pid, xLimited.Code, xLimited.Name, xLimited.Unit,
                DoubletoString(xLimited.SelfPay.Val()), xLimited.Remark);
        }

        private void BuildTbClDictionary()
        {
            // ToDictionary throws if two rows of XLimitedList give the same key.
            _touBiaoDictionary = XLimitedList.ToDictionary(GetKey);
        }

        /// <summary>
        /// 如果XLimited对象包含投标文件快速定位表中XLimited集合中
        /// </summary>
        private bool CheckInTb(XLimited xLimited)
        {
            return _touBiaoDictionary.ContainsKey(GetKey(xLimited));
        }

        /// <summary>
        /// 核查方法，只要某个XLimited对象在投标文件中xLimitedList中不包含就都属于漏项
        /// </summary>
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // With either collection null, a warning is logged and no results are added.
            if (_touBiaoDictionary == null || _zhaoBiaoList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
                return;
            }

            // Inside the initializer, CheckName on the right side is this check's own property. So
            // CheckDesc holds the check's name, while the result's CheckName comes from
            // GetCheckName(Mid, Pid).
            resultList.AddRange(_zhaoBiaoList.Where(xLimited => !CheckInTb(xLimited)).Select(xLimited => new CheckResultData
            {
                Code = xLimited.Code,
                Name = xLimited.Name,
                TendValue = TendValue(xLimited),
                StdValue = CaluValue(xLimited),
                CheckName = GetCheckName(xLimited.Mid, xLimited.Pid),
                CheckDesc = CheckName
            }));
        }

        public override string CaluValue(object obj)
        {
            var limited = obj as XLimited;
            // Returns empty text when obj is not an XLimited, null included.
            return limited != null   ? "序号：" + limited.Code + " 项目名称：" + limited.Name + " 计量单位：" +
                                  limited.Unit + " 暂定金额：" + DoubletoString(limited.SelfPay.Val()) +
                                  " 备注：" + limited.Remark
                : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();
            _zhaoBiaoList = FilterZbList<XLimited>();
            GetXLimited();
            // Built after GetXLimited, so it reads XLimitedList as that call leaves it.
            BuildTbClDictionary();
        }

        public override void DoCalu()
        {
            // InitData runs on every call, so both collections are rebuilt before each check.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);
        }
    }
}
