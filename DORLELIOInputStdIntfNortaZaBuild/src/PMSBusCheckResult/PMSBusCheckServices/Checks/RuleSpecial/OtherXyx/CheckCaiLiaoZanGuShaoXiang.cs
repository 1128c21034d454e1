/*
 * Reports each XClLimited row in the filtered _zhaoBiaoList that has no row with an identical
 * composite key in XClLimitedList. InitData fills _zhaoBiaoList from FilterZbList and calls
 * GetXClLimited. Only after that does it index XClLimitedList by GetKey, so the lookup is built
 * from whatever that call leaves in the list. DoCalu runs InitData, collects the unmatched rows
 * through InternalCheck and stores them under the key "default".
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
   public class CheckCaiLiaoZanGuShaoXiang: CheckBaseCode
    {
       private IList<XClLimited> _zhaoBiaoList=null;
       private IDictionary<string, XClLimited> _touBiaoDictionary = null;

       private string GetKey(XClLimited xClLimited)
       {
           // A row counts as present only if every field matches, including DoubletoString's text
           // for the price. string.Format writes a null Remark or Warning as empty text, so null
           // and "" give the same key.
           var returnValue = string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}",
               xClLimited.Mid, xClLimited.Pid,xClLimited.Name,xClLimited.Warning,xClLimited.Unit,DoubletoString(xClLimited.UpperLimit.Val()),xClLimited.Remark);
           return returnValue;
       }

       private void BuildTbClDictionary()
       { 
           // ToDictionary throws on two rows with the same key, and nothing in this class catches
           // that exception.
           _touBiaoDictionary=XClLimitedList.ToDictionary(GetKey);
       }

       private bool CheckInTb(XClLimited xClLimited)
       {
           return _touBiaoDictionary.ContainsKey(GetKey(xClLimited));
       }

       private void InternalCheck(List<CheckResultData> resultList)
       {
           // Reached when InitData did not set both fields; only a warning is logged and no rows
           // are added.
           if (_touBiaoDictionary == null||_zhaoBiaoList==null)
           {
               BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
               return;
           }
           // Matching is by exact key only, so a row whose price or remark differs is reported
           // even if its name appears on the other side.
           resultList.AddRange(_zhaoBiaoList.Where(xClLimited => !CheckInTb(xClLimited)).Select(xClLimited =>
           {
               var checkResultData = new CheckResultData();
               checkResultData.Code = xClLimited.Code;
               checkResultData.Name = xClLimited.Name;
               checkResultData.TendValue = TendValue( xClLimited);
               checkResultData.StdValue = CaluValue(xClLimited);
               checkResultData.CheckName = GetCheckName(xClLimited.Mid, xClLimited.Pid);
               checkResultData.CheckDesc = CheckName;
               return checkResultData;
           }));
       }
       public override string CaluValue(object obj)
       {
           var xclLimited = obj as XClLimited;
           // Text used as StdValue; returns an empty string when obj is not an XClLimited.
           return xclLimited != null ? "材料名称、规格、型号：" + xclLimited.Name + " " + xclLimited.Warning + " 计量单位：" + xclLimited.Unit + " 单价：" + DoubletoString(xclLimited.UpperLimit.Val()) + " 备注：" + xclLimited.Remark : string.Empty;
       }

       public override void InitData()
       {
           base.InitData();
           _zhaoBiaoList = FilterZbList<XClLimited>();
           GetXClLimited();
           BuildTbClDictionary();
       }
       public override void DoCalu()
       {
           InitData();
           List<CheckResultData> checkResultList = new List<CheckResultData>();
           InternalCheck(checkResultList);
           CheckResultData.Add("default", checkResultList);
       }
    }
}
