/*
 * Reports rows of XJrgList that have no row with an identical composite key in the filtered
 * XRgLimited list from FilterZbList. InitData calls GetXJrg and builds _zhaoBiaoDictionary, then
 * DoCalu runs InternalCheck and stores its rows under "default". Rows with a null Unit or no
 * Amount are dropped on both sides, so they neither match nor get reported.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
   public class CheckJiRiGongDuoXiang: CheckBaseCode
   {
       private IDictionary<string, XRgLimited> _zhaoBiaoDictionary = null;

       private string GetKey(XRgLimited xRgLimited)
       {
           // Example: Mid 1, Pid 2, Code "1", Name "Labour", Unit "day" gives "1_2_1_Labour_day_"
           // followed by DoubletoString's text for Amount. A different amount or code makes it a
           // separate key.
           var returnValue = string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
               xRgLimited.Mid, xRgLimited.Pid,xRgLimited.Code,xRgLimited.Name,xRgLimited.Unit,DoubletoString(xRgLimited.Amount.Val()));
           return returnValue;
       }

       private void BuildZbClDictionary()
       {
           // Duplicate keys make ToDictionary throw, and nothing in this class catches it.
           _zhaoBiaoDictionary = FilterZbList<XRgLimited>().Where(rgLimited =>rgLimited.Unit!=null&&rgLimited.Amount.HasValue).ToDictionary(GetKey);
       }

       private bool CheckInZb(XRgLimited xRgLimited)
       {
           return _zhaoBiaoDictionary.ContainsKey(GetKey(xRgLimited));
       }

       private void InternalCheck(List<CheckResultData> resultList)
       {
           // Only a warning is logged, and no rows are added, when either side is missing.
           if (_zhaoBiaoDictionary == null || XJrgList == null)
           {
               BundleActivator.Log.Warn("缺少招标或投标计日工表");
               return;
           }
           // Applying the same Unit and Amount filter as the dictionary keeps both sides
           // comparable.
           resultList.AddRange(XJrgList.Where(rgLimited => rgLimited.Unit != null && rgLimited.Amount.HasValue).Where(xRgLimited => !CheckInZb(xRgLimited)).Select(xRgLimited =>
           {
               var checkResultData = new CheckResultData();
               checkResultData.Code = xRgLimited.Code;
               checkResultData.Name = xRgLimited.Name;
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
           // Builds StdValue; returns an empty string when obj is not an XRgLimited.
           return xclLimited != null ? "编号：" + xclLimited.Code + " 项目名称：" + xclLimited.Name + " 单位：" + xclLimited.Unit + " 暂定数量：" + DoubletoString(xclLimited.Amount.Val()) : string.Empty;
       }

       public override void InitData()
       {
           base.InitData();
           GetXJrg();
           BuildZbClDictionary();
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
