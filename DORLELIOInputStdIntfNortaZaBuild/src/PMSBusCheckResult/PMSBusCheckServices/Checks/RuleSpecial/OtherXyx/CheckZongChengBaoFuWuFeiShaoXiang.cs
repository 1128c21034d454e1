/*
 * Reports general-contract service fee rows of the tender list that have no matching row in the
 * bid list. InitData loads the tender rows through FilterZbList, calls GetXServerFee, and indexes
 * XServerFeeList by a composite key. InternalCheck then emits one result for each tender row whose
 * key is absent from that index. DoCalu runs InitData before InternalCheck and stores the results
 * under "default".
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
    /// <summary>
    /// 检查项：　总承包服务费扣项缺少项
    /// </summary>
    public class CheckZongChengBaoFuWuFeiShaoXiang : CheckBaseCode
    {
        #region properties

        /// <summary>
        /// 总承包服务费-招标清单，招标+投标的所有行，包含章、节
        /// </summary>
        private IList<XServerFee> _zhaoBiaoList;

        /// <summary>
        /// 投标总承包服务费字典
        /// </summary>
        private IDictionary<string, XServerFee> _touBiaoDictionary;

        #endregion

        #region methods

        /// <summary>
        /// 获取唯一值
        /// </summary>
        private string GetKey(XServerFee xServerFee)
        {
            // The key joins Mid, Pid, Code and Name with underscores, e.g. Mid 2, Pid 5, Code "1",
            // Name "A" give "2_5_1_A", so a row matches only when all four agree.
            return string.Format("{0}_{1}_{2}_{3}", xServerFee.Mid, xServerFee.Pid, xServerFee.Code, xServerFee.Name);
        }

        /// <summary>
        /// 构建投标总承包服务费字典
        /// </summary>
        private void BuildTbClDictionary()
        {
            // Enumerable.ToDictionary throws on a duplicate key, so two bid rows with the same
            // Mid, Pid, Code and Name stop InitData with an exception.
            _touBiaoDictionary = XServerFeeList.ToDictionary(GetKey);
        }

        /// <summary>
        /// 检查招标项在投标总承包服务费是否存在
        /// </summary>
        private bool CheckInTb(XServerFee xServerFee)
        {
            return _touBiaoDictionary.ContainsKey(GetKey(xServerFee));
        }

        /// <summary>
        /// 内部计算
        /// </summary>
        private void InternalCheck(List<CheckResultData> resultList)
        {
            #region 检查null

            // If either collection is missing only a warning is logged and no results are added;
            // DoCalu still stores the empty list.
            if (this._touBiaoDictionary == null || this._zhaoBiaoList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标总承包服务费计价表");
                return;
            }

            #endregion

            // Each unmatched tender row becomes one result: StdValue comes from CaluValue,
            // CheckName from GetCheckName on its Mid and Pid, and CheckDesc from this check's own
            // CheckName.
            resultList.AddRange(_zhaoBiaoList.Where(xServerFee => !CheckInTb(xServerFee)).Select(
                xServerFee =>
                {
                    CheckResultData checkResultData = new CheckResultData
                    {
                        Code = xServerFee.Code,
                        Name = xServerFee.Name,
                        TendValue = TendValue(xServerFee),
                        StdValue = CaluValue(xServerFee),
                        CheckName = GetCheckName(xServerFee.Mid, xServerFee.Pid),
                        CheckDesc = this.CheckName
                    };
                    return checkResultData;
                }));
        }

        #endregion

        #region override methods

        /// <summary>
        /// 计算
        /// </summary>
        public override string CaluValue(object obj)
        {
            XServerFee fee = obj as XServerFee;
            // Returns text combining the row's Code and Name; any object that is not an XServerFee
            // yields an empty string.
            return fee != null ? "序号：" + fee.Code + " 项目名称：" + fee.Name : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();

            // The tender list is loaded before the bid index is built; InternalCheck needs both.
            this._zhaoBiaoList = FilterZbList<XServerFee>();
            //読み込み
            GetXServerFee();

            //构建投标总承包服务费字典
            BuildTbClDictionary();
        }

        public override void DoCalu()
        {
            // InitData runs before the result list is filled, so each DoCalu rebuilds both
            // collections from scratch.
            InitData();
            List<CheckResultData> resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);
        }

        #endregion
    }
}
