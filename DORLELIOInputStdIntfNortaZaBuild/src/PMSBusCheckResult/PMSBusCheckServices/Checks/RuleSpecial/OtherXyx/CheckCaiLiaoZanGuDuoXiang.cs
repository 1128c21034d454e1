/*
 * Flags every tender-side limited material that has no identical entry in the bid list. Entries
 * are matched by a composite text key built from Mid, Pid, Name, Warning, Unit, the formatted
 * UpperLimit and Remark. InitData loads the tender list and builds the bid dictionary. DoCalu then
 * runs InternalCheck, which adds one result per unmatched item with a readable description as
 * StdValue.
 */
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using PMSExtensions.Numeric;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
    /// <summary>
    /// 计算控制程序
    /// </summary>
    public class CheckCaiLiaoZanGuDuoXiang : CheckBaseCode
    {
        private IDictionary<string, XClLimited> _zhaoBiaoDictionary;

        private string GetKey(XClLimited xClLimited)
        {
            // Every field must match: Mid 1, Pid 2, Name Steel, Warning HRB400, Unit t, UpperLimit
            // 4500 and Remark A give "1_2_Steel_HRB400_t_<DoubletoString of 4500>_A". A different
            // price format or remark text therefore makes an item unmatched.
            return
                $"{xClLimited.Mid}_{xClLimited.Pid}_{xClLimited.Name}_{xClLimited.Warning}_{xClLimited.Unit}_{DoubletoString(xClLimited.UpperLimit.Val())}_{xClLimited.Remark}";
        }

        /// <summary>
        /// 根据专业工程暂估价及结算价信息创建字典
        /// </summary>
        private void BuildZbClDictionary()
        {
            // ToDictionary throws when two bid entries produce the same key, so duplicate bid rows
            // stop the check here.
            _zhaoBiaoDictionary = FilterZbList<XClLimited>().ToDictionary(GetKey);
        }

        /// <summary>
        /// 检查材料在招标中存在否
        /// </summary>
        /// <param name="xClLimited"></param>
        /// <returns></returns>
        private bool CheckInZb(XClLimited xClLimited)
        {
            return _zhaoBiaoDictionary.ContainsKey(GetKey(xClLimited));
        }

        private void InternalCheck(List<CheckResultData> resultList)
        {
            // When either side is missing, only a warning is logged and no results are added.
            if (_zhaoBiaoDictionary == null || XClLimitedList == null)
            {
                BundleActivator.Log.Warn($"缺少招标或投标专业工程暂估价及结算价表");
                return;
            }

            resultList.AddRange(XClLimitedList.Where(xClLimited => !CheckInZb(xClLimited)).Select(xClLimited =>
            {
                var checkResultData = new CheckResultData
                {
                    Code = xClLimited.Code,
                    Name = xClLimited.Name,
                    TendValue = TendValue(xClLimited),
                    StdValue = CaluValue(xClLimited),
                    CheckName = GetCheckName(xClLimited.Mid, xClLimited.Pid),
                    CheckDesc = CheckName
                };
                return checkResultData;
            }));
        }

        public override string CaluValue(object obj)
        {
            // Objects that are not XClLimited produce an empty string.
            return obj is XClLimited xClLimited
                ? $"材料名称、规格、型号：{xClLimited.Name} {xClLimited.Warning} 计量单位：{xClLimited.Unit} 单价：{DoubletoString( xClLimited.UpperLimit.Val())} 备注：{xClLimited.Remark}"
                : string.Empty;
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            GetXClLimited();
            BuildZbClDictionary();
        }

        /// <summary>
        /// 计算控制程序
        /// </summary>
        public override void DoCalu()
        {
            // InitData must come first, because InternalCheck reads the dictionary and list it
            // builds.
            InitData();
            var lst = new List<CheckResultData>();
            InternalCheck(lst);
            CheckResultData.Add("default", lst);
        }
    }
}
