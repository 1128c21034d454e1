/*
 * Reports rows of XLimitedList that have no row with an identical composite key in the XLimited
 * list from FilterZbList. InitData calls GetXLimited and builds _zhaoBiaoDictionary, then DoCalu
 * runs InternalCheck and stores the rows under "default". No row is filtered out first, so every
 * row of XLimitedList is either matched or reported.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
    public class CheckZanLieJinEMingXiDuoXiang: CheckBaseCode
    {
        private IDictionary<string, XLimited> _zhaoBiaoDictionary = null;

        private string GetKey(XLimited xLimited)
        {
            // The key adds Remark to Mid, Pid, code, name, unit and DoubletoString's text for
            // SelfPay. string.Format writes a null Remark as empty, so null and "" match, but any
            // other remark change causes the row to be reported.
            var returnValue = string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}",
                xLimited.Mid, xLimited.Pid, xLimited.Code, xLimited.Name, xLimited.Unit,DoubletoString(xLimited.SelfPay.Val()),xLimited.Remark);
            return returnValue;
        }

        private void BuildZbClDictionary()
        {
            // Duplicate keys make ToDictionary throw, and nothing in this class catches it.
            _zhaoBiaoDictionary = FilterZbList<XLimited>().ToDictionary(GetKey);
        }

        private bool CheckInZb(XLimited xLimited)
        {
           return _zhaoBiaoDictionary.ContainsKey(GetKey(xLimited));
        }

        private void InternalCheck(List<CheckResultData> resultList)
        {
            // Logs a warning and adds nothing when either side is missing.
            if (_zhaoBiaoDictionary == null || XLimitedList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
                return;
            }
                resultList.AddRange(XLimitedList.Where(xLimited => !CheckInZb(xLimited)).Select(xLimited =>
                {
                    var checkResultData = new CheckResultData();
                    checkResultData.Code = xLimited.Code;
                    checkResultData.Name = xLimited.Name;
                    checkResultData.TendValue = TendValue( xLimited);
                    checkResultData.StdValue = CaluValue(xLimited);
                    checkResultData.CheckName = GetCheckName(xLimited.Mid, xLimited.Pid);
                    checkResultData.CheckDesc = CheckName;
                    return checkResultData;
                }));
        }


        public override string CaluValue(object obj)
        {
            var xLimited = obj as XLimited;
            // StdValue text; returns an empty string when obj is not an XLimited.
            return xLimited != null ? "序号：" + xLimited.Code + " 项目名称：" + xLimited.Name + " 计量单位：" + xLimited.Unit + " 暂定金额：" + DoubletoString(xLimited.SelfPay.Val()) + " 备注：" + xLimited.Remark : string.Empty;
        }
        public override void InitData()
        {
            base.InitData();
            GetXLimited();
            BuildZbClDictionary();
        }
   public override void DoCalu()
   {
       // Each call starts from InitData, so the lookup is rebuilt before every check.
       InitData();
       List<CheckResultData> checkResultList = new List<CheckResultData>();
       InternalCheck(checkResultList);
       CheckResultData.Add("default", checkResultList);
   }
    }
}
