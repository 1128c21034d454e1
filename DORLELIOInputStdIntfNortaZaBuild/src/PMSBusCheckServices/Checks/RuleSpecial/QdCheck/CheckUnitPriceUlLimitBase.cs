/*
 * Loads the sub-item and technical-measure lists, narrowed by the Group setting, then hands an
 * empty result list to a subclass hook that fills it. DoCalu fixes the order: InitData runs first
 * so DoCaluEx sees the filtered lists, and then the filled list is stored under the key "default".
 * Without an override the stored list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck
{
    /// <summary>
    /// 分部分项,工料单价
    /// </summary>
    public class CheckUnitPriceUlLimitBase : CheckBaseCode
    {
        public readonly double DRange = 0.0000001;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Group picks one Type range and applies it to both lists: SingleItem keeps 8 to 9,
            // SingleQuota 10 to 999, SingleSection 1 to 5, and All keeps every row.
            switch (Group)
            {
                case Groups.SingleItem:

                    var lstXFbfx = GetXFbfxList();
                    XFbfxList = lstXFbfx?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();

                    var lstXTec = GetXTecList();
                    XTecList = lstXTec?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();

                    break;
                case Groups.SingleQuota:
                    var lstXFbfx1 = GetXFbfxList();
                    XFbfxList = lstXFbfx1?.Where(t => t.Type >= 10 && t.Type <= 999).ToList();

                    var lstXTec1 = GetXTecList();
                    XTecList = lstXTec1?.Where(t => t.Type >= 10 && t.Type <= 999).ToList();

                    break;
                case Groups.SingleSection:
                    var lstXFbfx2 = GetXFbfxList();
                    XFbfxList = lstXFbfx2?.Where(t => t.Type >= 1 && t.Type <= 5).ToList();

                    var lstXTec2 = GetXTecList();
                    XTecList = lstXTec2?.Where(t => t.Type >= 1 && t.Type <= 5).ToList();

                    break;
                case Groups.All:
                    XFbfxList = GetXFbfxList();
                    XTecList = GetXTecList();
                    break;
                // Fee and Aqsg assign neither list here. Any other Group value throws
                // ArgumentOutOfRangeException.
                case Groups.Fee:
                    break;
                case Groups.Aqsg:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
           
        }

        /// <summary>
        /// 子类必须进行重写，以完成功能处理
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst) { }
      
        /// <summary>
        /// 校验
        /// </summary>
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();

            InitData();
            // Subclasses append their results to lst here. The base hook adds nothing.
            DoCaluEx(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
