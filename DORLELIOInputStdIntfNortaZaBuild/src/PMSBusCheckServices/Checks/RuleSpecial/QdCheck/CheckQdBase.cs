/*
 * Reports rows of type 8 or 9 that pass the inherited CheckInfo predicate, one check result per
 * row. InitData narrows the three lists to those types. DoCalu reruns InitData, uses Level to
 * choose which lists feed one result list, and stores that list under the key "default".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck
{
    /// <summary>
    /// 工程清单基础 校验类，
    /// </summary>
    public class CheckQdBase : CheckBaseCode
    {
        /// <summary>
        /// Level 被校验的级别 -1 全部
        /// </summary>
        public int Level { get; set; } = -1;


        public readonly double DRange = 0.0000001;

        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void InitData()
        {
            base.InitData();

            var lstOTec = GetOTecList();
            // Rows keep only Type 8 or 9. A null list from the getter leaves the property null
            // instead of throwing, and DoCalu's null checks cover that case.
            OTecList = lstOTec?.Where(tt => tt.Type >= 8 && tt.Type <= 9).ToList();
            var lstXfbfx = GetXFbfxList();
            XFbfxList = lstXfbfx?.Where(tt => tt.Type >= 8 && tt.Type <= 9).ToList();
            var lstXTec = GetXTecList();
            XTecList = lstXTec?.Where(tt => tt.Type >= 8 && tt.Type <= 9).ToList();
        }

        public override void DoCalu()
        {
            InitData();

            var lst=new List<CheckResultData>();
            // Level selects the lists: -1 takes all three, 0 only OTecList, 2 both XFbfxList and
            // XTecList, 3 only XFbfxList, 4 only XTecList. Any other value adds no rows.
            if (Level.Equals(-1) || Level.Equals(0))
            {
                var lstOTec = OTecList?.Where(CheckInfo)?.ToList();
                if (lstOTec != null && lstOTec.Count > 0)
                {
                    // OTecList rows get a check name built without Mid and Pid. Each row's Code is
                    // repeated as TendValue, and StdValue is left empty.
                    lst.AddRange(lstOTec.Select(item=>new CheckResultData() {CheckName = GetCheckName(),CheckDesc = CheckDesc+"(技术措施)",Code = item.Code,Name = item.Name,TendValue = item.Code,StdValue = string.Empty}));
                }
            }

            if (Level.Equals(-1) || Level.Equals(2) || Level.Equals(3))
            {
                var lstXfbfx = XFbfxList?.Where(CheckInfo)?.ToList();
                if (lstXfbfx != null && lstXfbfx.Count > 0)
                {
                    lst.AddRange(lstXfbfx.Select(item => new CheckResultData() {CheckName = GetCheckName(item.Mid,item.Pid),CheckDesc = CheckDesc + "(分部分项)", Code = item.Code, Name = item.Name, TendValue = item.Code, StdValue = string.Empty }));

                }
            }
            if (Level.Equals(-1) || Level.Equals(2) || Level.Equals(4))
            {
                var lstXTec = XTecList?.Where(CheckInfo)?.ToList();
                if (lstXTec != null && lstXTec.Count > 0)
                {
                    lst.AddRange(lstXTec.Select(item => new CheckResultData() {CheckName = GetCheckName(item.Mid,item.Pid),CheckDesc = CheckDesc + "(技术措施)", Code = item.Code, Name = item.Name, TendValue = item.Code, StdValue = string.Empty }));
                }
            }
            // The list is stored even when it is empty, so the "default" entry is written on every
            // run.
            CheckResultData.Add("default",lst);
        }
    }
}
