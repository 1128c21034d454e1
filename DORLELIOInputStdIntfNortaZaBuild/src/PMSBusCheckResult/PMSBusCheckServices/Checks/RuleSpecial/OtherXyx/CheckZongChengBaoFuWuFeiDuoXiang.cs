/*
 * Reports XServerFee rows in XServerFeeList that have no matching row in the filtered list.
 * InitData calls GetXServerFee and then indexes FilterZbList<XServerFee>() into
 * _zhaoBiaoDictionary by GetKey. InternalCheck emits a CheckResultData for each XServerFeeList row
 * whose key is missing, and DoCalu stores them under "default".
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
   public class CheckZongChengBaoFuWuFeiDuoXiang:CheckBaseCode
    {
        /// <summary>
        /// Rebuilt from the filtered list in each InitData call.
        /// </summary>
        private IDictionary<string, XServerFee> _zhaoBiaoDictionary;

        private string GetKey(XServerFee xServerFee)
        {
            // Only four fields: Mid, Pid, Code and Name, joined by underscores, for example
            // "1_2_A_N". Amounts are not compared.
            return string.Format("{0}_{1}_{2}_{3}", xServerFee.Mid, xServerFee.Pid, xServerFee.Code, xServerFee.Name);
        }

        private void BuildZbClDictionary()
        {
            // ToDictionary throws if two filtered rows share Mid, Pid, Code and Name.
            _zhaoBiaoDictionary = FilterZbList<XServerFee>().ToDictionary(GetKey);
        }

        private bool CheckInTb(XServerFee xServerFee)
        {

            return _zhaoBiaoDictionary.ContainsKey(GetKey(xServerFee));
        }
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // Either collection being null logs a warning and yields no results.
            if (_zhaoBiaoDictionary == null || XServerFeeList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标总承包服务费计价表");
                return;
            }

           // CheckDesc uses this check's CheckName property rather than the GetCheckName value.
           resultList.AddRange(XServerFeeList.Where(xServerFee=>!CheckInTb(xServerFee)).Select(xServerFee => new CheckResultData
            {
                Code = xServerFee.Code,
                Name = xServerFee.Name,
                TendValue = TendValue(xServerFee),
                StdValue = CaluValue(xServerFee),
                CheckName = GetCheckName(xServerFee.Mid, xServerFee.Pid),
                CheckDesc = CheckName
            }));
        }

        public override string CaluValue(object obj)
        {
            XServerFee xServerFee = obj as XServerFee;
            // Only code and name are shown; anything that is not an XServerFee gives empty text.
            return xServerFee != null ? "序号：" + xServerFee.Code + " 项目名称：" + xServerFee.Name : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();
            GetXServerFee();
            BuildZbClDictionary();
        }

        public override void DoCalu()
        {

            // Reloads both collections before every check.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);

        }
    }
}
