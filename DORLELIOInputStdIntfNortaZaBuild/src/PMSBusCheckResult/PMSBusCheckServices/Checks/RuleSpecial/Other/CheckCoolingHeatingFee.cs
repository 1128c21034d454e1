/*
 * Compares a reported total read from the SQLite data against the sum of self-management fees, and
 * records one result when the reported total is too high. InitData narrows three fee lists to
 * entries of Type 8 or 9. DoCaluEx then sums SelfManagementFee over those lists and reads the
 * reported SelfPay. DoCalu runs the two in that order and stores the results under the key
 * "default".
 */
using log4net;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using PMSExtensions.Numeric;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.Other
{
    public class CheckCoolingHeatingFee : CheckBaseCode
    {
        public static readonly ILog CheckLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.XFbfxList = this.GetXFbfxList()?.Where(tt => tt.Type == 8 || tt.Type == 9)?.ToList();
            this.XTecList = this.GetXTecList()?.Where(tt => tt.Type == 8 || tt.Type == 9)?.ToList();
            this.OTecList =this.GetOTecList()?.Where(tt => tt.Type == 8 || tt.Type == 9)?.ToList();
        }

        /// <summary>
        /// 计算控制程序
        /// </summary>
        /// <param name="lst"></param>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            //计算值
            var gcgkTec = OTecList?.Sum(s =>ToDoubleOrZero(s.SelfManagementFee));
            var gcgkPrj = ToDoubleOrZero(gcgkTec);
            var zzgkPrj = ToDoubleOrZero(XFbfxList?.Sum(s => ToDoubleOrZero(s.SelfManagementFee)));
            var zzgkTec = ToDoubleOrZero(XTecList?.Sum(s => ToDoubleOrZero(s.SelfManagementFee)));
            var gkk = zzgkPrj + zzgkTec;
            // Example: fees of 100 in OTecList, 50 in XFbfxList and 25 in XTecList give 175, which
            // is passed to GetFormatDoubleValue with 2.
            var prjSum = GetFormatDoubleValue(gcgkPrj + gkk, 2);
            var prjSdfy = 0d;
            // All rows with this mark are fetched, but only the first one's SelfPay is used.
            var ggzzslf = SqliteDbHelper?.DataListFromTable<OlRecord>()?.Where(w => w.Mark == "Prj_Sum_Jkss")?.ToList();
            if (ggzzslf != null)
                prjSdfy = ToDoubleOrZero(ggzzslf?.FirstOrDefault()?.SelfPay);
            prjSdfy = GetFormatDoubleValue(prjSdfy, 2);
            CheckLog.InfoFormat("CheckZtJwblf(降温取暖费) : 填报值{0}，项目管理费合计{1}", prjSdfy, prjSum);
            // The check is one-sided: a reported value below the sum never adds a result, and one
            // above it adds a result only when the gap exceeds DoubleRange.
            if (prjSdfy - prjSum > DoubleRange)
            {
                var retData = new CheckResultData
                {
                    CheckName = "降温取暖费",
                    CheckDesc = "降温取暖费高于项目管理费合计",
                    Code = string.Empty,
                    Name = "现场监控、临时宿舍取暖降温合计",
                    TendValue = DoubletoString(prjSdfy),
                    StdValue = DoubletoString(prjSum)
                };
                lst.Add(retData);
            }
        }

        /// <summary>
        /// 计算控制程序
        /// </summary>
        /// <param name="lst"></param>
        public override void DoCalu()
        {
            var lst = new List<CheckResultData>();
            InitData();
            DoCaluEx(lst);
            
            CheckResultData.Add("default", lst);
        }
    }
}
