/*
 * Maps the program's internal fee codes and resource types to 电子评标 variables, using configuration
 * held in a PmsIndexs instance. The lookup methods search an Index list by PMS2 code or by Chinese
 * name and return the first match's Dzpb value. They return null when the list is null or nothing
 * matches. The type methods translate codes through TypeConfig.TypeList.
 */
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.InputSS.XmlHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PmFileReader
{
    /// <summary>
    /// 软件内部变量->电子评标变量   2021年3月16日 17:01:41
    /// </summary>
    public class DzpbVarChangeHelper
    {
        private readonly PmsIndexs _pmsIndexs;
        public DzpbVarChangeHelper(PmsIndexs pmsIndexs)
        {
            _pmsIndexs = pmsIndexs;
        }

        /// <summary>
        /// These read from _pmsIndexs on every access, so they reflect its current configuration.
        /// </summary>
        public ZtVarConfig ZtVarConfig => _pmsIndexs.ZtConfig;
        public DwVarConfig DwVarConfig => _pmsIndexs.DwConfig;
        public ZyVarConfig ZyVarConfig => _pmsIndexs.ZyConfig;
        public ZyType TypeConfig => _pmsIndexs.TypeConfig;
        /// <summary>
        /// 根据PMS2标识返回电子评标变量
        /// </summary>
        public string GetDzpbVarByPms2(List<Index> indexList, string feeCode)
        {
            return indexList?.FirstOrDefault(tt => feeCode.Equals(tt.PMS2.ToString()))?.Dzpb;
        }
        public string[] GetDzpbVarByPms2Ex(List<Index> indexList, string feeCode)
        {
            // Returns the first match's Dzpb split on commas, so "A,B" gives ["A","B"]; returns
            // null when the list is null or no Index matches.
            return indexList?.FirstOrDefault(tt => feeCode.Equals(tt.PMS2.ToString()))?.Dzpb.Split(',');
        }

        /// <summary>
        /// 根据费用项名称返回电子评标变量
        /// </summary>
        /// <param name="indexList"></param>
        /// <param name="feeName">费用项名称</param>
        /// <returns></returns>
        public string GetDzpbVarByFeeName(List<Index> indexList, string feeName)
        {
            return indexList?.FirstOrDefault(tt => feeName.Equals(tt.ChineseName.ToString()))?.Dzpb;
        }

        /// <summary>
        /// 根据类型获取标准模板费用标识
        /// </summary>
        /// <param name="zyType"></param>
        /// <param name="feeCode"></param>
        /// <returns></returns>
        public string GetZyStdFeeMarkCodeByType(long zyType, string feeCode)
        {
            var type = TypeConfig.TypeList.FirstOrDefault(tt => tt.In == zyType);
            // The first entry whose In equals zyType supplies a prefix: with Token "R" and feeCode
            // "001" the result is "R001". With no match, feeCode is returned as given.
            return type == null ? feeCode : type.Token + feeCode;
        }

        /// <summary>
        /// 人材机类型转换
        /// </summary>
        /// <param name="zyType"></param>
        /// <returns></returns>
        public long ChangeZyType(long zyType)
        {
            var type = TypeConfig.TypeList.FirstOrDefault(tt => tt.In == zyType);
            // Maps In to Out, so an entry with In 5 and Out 1 turns 5 into 1. A type with no
            // entry, such as 7, comes back unchanged.
            return type?.Out ?? zyType;
        }
    }
}
