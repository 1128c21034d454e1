/*
 * Loads data for checks on the X lists and runs them through the same InitData, DoCaluEx and
 * store-under-"default" sequence as the other rule bases. XFeeList and XOrgList are always loaded.
 * XFbfxList and XTecList are loaded only for some Groups, each trimmed to a Type range that
 * depends on the Group.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule
{
    /// <summary>
    /// 检查其他数据用到的和费的基类
    /// </summary>
    public class CheckXFeeBase:CheckBaseCode
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            XFeeList = GetXFeeList();
            //取得下级选项数据
            XOrgList = GetXOrgList();
            // Both lists share one inclusive range per Group: SingleItem keeps 8–9, SingleQuota
            // keeps 10–999 and SingleSection keeps 1–5. All loads every row unfiltered, and Fee
            // loads neither list.
            switch (Group)
            {
                case Groups.SingleItem:
                    // The ?. keeps a null result from the getter as null instead of throwing
                    // inside Where.
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();
                    break;
                case Groups.SingleQuota:
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 10 && t.Type <= 999).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 10 && t.Type <= 999).ToList();
                    break;
                case Groups.SingleSection:
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 1 && t.Type <= 5).ToList();
                    XTecList = GetXTecList()?.Where(t => t.Type >= 1 && t.Type <= 5).ToList();
                    break;
                case Groups.All:
                    XFbfxList = GetXFbfxList();
                    XTecList = GetXTecList();
                    break;
                case Groups.Fee:
                    break;
                default:
                    // A Group outside the five handled values throws here. DoCalu then stops
                    // before DoCaluEx, and no result list is stored.
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// 扩展计算接口继承实现
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            
        }
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            // Reloads every list on each run, so changes made since the last run are picked up.
            InitData();
            var lstResult = new List<CheckResultData>();
            DoCaluEx(lstResult);
            CheckResultData.Add("default",lstResult);
        }
    }
}
