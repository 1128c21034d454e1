/*
 * Loads the data that list-fee checks need and runs them. InitData runs the base setup and then
 * loads eight lists with no filtering by Group. DoCalu reloads through InitData, lets a subclass's
 * DoCaluEx fill a fresh list, and stores that list under "default".
 */
using System.Collections.Generic;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Rule
{
    /// <summary>
    /// 清单费用计算的基类
    /// </summary>
    public class CheckQFeeBase:CheckBaseCode
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            QStdFeeList = GetQStdFeeList();
            QFeeList = GetQFeeList();
            QOtherList = GetQOtherList();
            QLimitedList = GetQLimitedList();
            QRgLimitedList = GetRgLimitedList();
            QServerFeeList = GetQServerFeeList();
            //取得限额标准数据
            XFeeList = GetXFeeList();
            //取得下级选项数据
            XOrgList = GetXOrgList();
        }
        /// <summary>
        /// 扩展计算
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }
        /// <summary>
        /// 执行计算
        /// </summary>
        public override void DoCalu()
        {
            InitData();
            var lstResult = new List<CheckResultData>();
            // InitData has already run at this point, so the override can read every list loaded
            // above. Without an override the stored list stays empty.
            DoCaluEx(lstResult);
            CheckResultData.Add("default", lstResult);
        }
    }
}
