/*
 * Reports XTecLimited rows in XTecLimitedList that have no matching row in the filtered list.
 * InitData calls GetXTecLimited and then indexes FilterZbList<XTecLimited>() into
 * _zhaoBiaoDictionary by GetKey. InternalCheck walks XTecLimitedList and emits one CheckResultData
 * for each key that is absent. DoCalu stores the batch under "default".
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
    public class CheckZhuanXiangJiShuCuoShiZanGuDuoXiang:CheckBaseCode
    {
        /// <summary>
        /// Indexes the filtered list; it is rebuilt by every InitData call.
        /// </summary>
        private IDictionary<string, XTecLimited> _zhaoBiaoDictionary;


        private string GetKey(XTecLimited xTecLimited)
        {
            // Six fields joined by underscores: Mid, Pid, Name, Warning, the DoubletoString form
            // of SelfPay.Val(), and Remark. Code is not part of the key, so rows that differ only
            // in Code still match.
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}", xTecLimited.Mid, xTecLimited.Pid, xTecLimited.Name, xTecLimited.Warning,
                DoubletoString( xTecLimited.SelfPay.Val()), xTecLimited.Remark);
        }

        private void BuildZbClDictionary()
        {
            // ToDictionary throws if two filtered rows share a key.
            _zhaoBiaoDictionary = FilterZbList<XTecLimited>().ToDictionary(GetKey);
        }

        private bool CheckInTb(XTecLimited xTecLimited)
        {

            // Looks the key up in _zhaoBiaoDictionary, the dictionary built from the filtered
            // list.
            return  _zhaoBiaoDictionary.ContainsKey(GetKey(xTecLimited));
        }
        private void InternalCheck(List<CheckResultData> resultList)
        {
            // A null collection logs a warning and leaves resultList unchanged.
            if (_zhaoBiaoDictionary == null || XTecLimitedList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专项技术措施暂估价表");
                return;
            }

            // CheckDesc takes this check's own CheckName property, not the value just set by
            // GetCheckName.
            resultList.AddRange(XTecLimitedList.Where(xTecLimited=>!CheckInTb(xTecLimited)).Select(xTecLimited => new CheckResultData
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
            // Returns empty text for null or any object that is not an XTecLimited. Otherwise it
            // labels name, Warning, amount and remark.
            return xTecLimited != null ? "工程名称：" + xTecLimited.Name + " 工程内容：" + xTecLimited.Warning + " 金额：" + DoubletoString(xTecLimited.SelfPay.Val()) + " 备注：" +xTecLimited.Remark
                : string.Empty;
        }

        public override void InitData()
        {
            base.InitData();
            GetXTecLimited();
            // Follows GetXTecLimited so that both collections are ready before InternalCheck runs.
            BuildZbClDictionary();
        }

        public override void DoCalu()
        {

            // Each call reloads the data before checking.
            InitData();
            var resultList = new List<CheckResultData>();
            InternalCheck(resultList);
            CheckResultData.Add("default", resultList);

        }
    }
}
