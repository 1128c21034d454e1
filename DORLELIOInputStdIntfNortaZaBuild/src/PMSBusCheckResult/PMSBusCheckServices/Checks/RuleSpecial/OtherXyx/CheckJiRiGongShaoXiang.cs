/*
 * Reports XRgLimited rows from FilterZbList that have no row with an identical composite key in
 * XJrgList. InitData stores the filtered list in _zhaoBiaoList and calls GetXJrg. Only then does
 * it index XJrgList, because BuildTbClDictionary reads that list. DoCalu runs InternalCheck and
 * stores the rows under "default".
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
   public class CheckJiRiGongShaoXiang: CheckBaseCode
    {
       private IList<XRgLimited> _zhaoBiaoList = null;
       private IDictionary<string, XRgLimited> _touBiaoDictionary = null;

       private string GetKey(XRgLimited xRgLimited)
       {
           // Mid, Pid, code, name, unit and DoubletoString's text for Amount must all agree for a
           // row to count as present.
           var returnValue = string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
               xRgLimited.Mid, xRgLimited.Pid, xRgLimited.Code, xRgLimited.Name, xRgLimited.Unit, DoubletoString(xRgLimited.Amount.Val()));
           return returnValue;
       }

       private void BuildTbClDictionary()
       {
           // Rows with a null Unit or no Amount are left out, so they can never match. Duplicate
           // keys make ToDictionary throw.
           _touBiaoDictionary = XJrgList.Where(rgLimited => rgLimited.Unit != null && rgLimited.Amount.HasValue).ToDictionary(GetKey);
       }

       private bool CheckInTb(XRgLimited xRgLimited)
       {
           return _touBiaoDictionary.ContainsKey(GetKey(xRgLimited));
       }
       private void InternalCheck(List<CheckResultData> resultList)
       {
           // Logs a warning and adds nothing when InitData did not set both fields.
           if (_touBiaoDictionary == null || _zhaoBiaoList == null)
           {
               BundleActivator.Log.Warn("缺少招标或投标计日工表");
               return;
           }
           // _zhaoBiaoList is already filtered in InitData, so the repeated Unit and Amount test
           // changes nothing for it.
           resultList.AddRange(_zhaoBiaoList.Where(rgLimited=>rgLimited.Unit!=null&&rgLimited.Amount.HasValue).Where(xRgLimited => !CheckInTb(xRgLimited)).Select(xRgLimited =>
           {
               var checkResultData = new CheckResultData();
               checkResultData.Code = xRgLimited.Code;
               checkResultData.Name = xRgLimited.Name;
               // TendValue comes from the base class; StdValue is the description built by
               // CaluValue.
               checkResultData.TendValue = TendValue( xRgLimited);
               checkResultData.StdValue = CaluValue(xRgLimited);
               checkResultData.CheckName = GetCheckName(xRgLimited.Mid, xRgLimited.Pid);
               checkResultData.CheckDesc = CheckName;
               return checkResultData;
           }));
       }
       public override string CaluValue(object obj)
       {
           var xclLimited = obj as XRgLimited;
           // Returns an empty string for anything other than an XRgLimited.
           return xclLimited != null ? "编号：" + xclLimited.Code + " 项目名称：" + xclLimited.Name + " 单位：" + xclLimited.Unit + " 暂定数量：" + DoubletoString(xclLimited.Amount.Val()) : string.Empty;
       }

       public override void InitData()
       {
           base.InitData();
           _zhaoBiaoList = FilterZbList<XRgLimited>().Where(rgLimited => rgLimited.Unit != null && rgLimited.Amount.HasValue).ToList();
           GetXJrg();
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
