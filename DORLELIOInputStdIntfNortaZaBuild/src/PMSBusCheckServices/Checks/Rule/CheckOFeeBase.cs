/*
 * Prepares shared data for a family of fee checks and runs them. DoCalu first calls InitData, then
 * hands an empty result list to DoCaluEx, which subclasses override to append findings, and
 * finally stores that list under the key "default". InitData runs the base initialization and
 * loads five common lists. It then loads further lists chosen by Group, trimming each one to a
 * Type range.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule
{
    /// <summary>
    /// 基本功能和费计算
    /// </summary>
    public class CheckOFeeBase:CheckBaseCode
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            //取得公共数据
            OFeeList = GetOFeeList();
            OOrgList = GetOOrgList();
            OaList = GetOaList();
            OStdFee = GetOStdFeeList();
            XStdFeeList = GetXStdFeeList();
            //根据检查的不同类别
            switch (Group)
            {
                case Groups.All:
                    OTecList = GetOTecList();
                    OOtherList = GetOOtherList();
                    QFeeList = GetQFeeList();
                    XFeeList = GetXFeeList();
                    break;
                // Fee loads only the common lists. Any Group value not listed here falls through
                // with nothing extra loaded, whereas CheckXFeeBase throws in that case.
                case Groups.Fee:
                    break;
                case Groups.SingleItem://取得清单数据
                    // Each filter keeps rows whose Type lies in an inclusive range. Here a row
                    // with Type 8 or 9 is kept and Type 10 is dropped. The ?. leaves the field
                    // null, rather than throwing, when the getter returns null.
                    OTecList = GetOTecList()?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();
                    XFbfxList = GetXFbfxList()?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();
                    XTecList= GetXTecList()?.Where(t => t.Type >= 8 && t.Type <= 9).ToList();
                    break;
                case Groups.SingleSection:
                    OTecList = GetOTecList()?.Where(t => t.Type >= 1 && t.Type <= 5).ToList();
                    break;
                case Groups.SingleQuota:
                    // The inclusive range 10–999 drops both Type 9 and Type 1000.
                    OTecList = GetOTecList()?.Where(t => t.Type >= 10 && t.Type <= 999).ToList();
                    break;
            }
        }
        /// <summary>
        /// 扩展计算
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }
        /// <summary>
        /// 计算
        /// </summary>
        public override void DoCalu()
        {
            // InitData must run before DoCaluEx so that overrides see freshly loaded lists.
            // Because it runs inside DoCalu, the data is reloaded on every run.
            InitData();
            var lstResult = new List<CheckResultData>();
            // The base DoCaluEx adds nothing, so without an override an empty list is stored.
            DoCaluEx(lstResult);
            CheckResultData.Add("default", lstResult);
        }
    }
}
