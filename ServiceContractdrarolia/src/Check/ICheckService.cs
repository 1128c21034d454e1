/*
 * Registry contract: checks are stored under an area plus a token. Lookups go by either key or by
 * both, or list every check, and UnRegistCheck takes no key.
 */
using System.Collections.Generic;

namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 检查规则注册表：按地区与标识登记、查找检查规则
    /// </summary>
    public interface ICheckService
    {
        void RegistCheck(string area, string token, ICheck c);

        void UnRegistCheck();

        /// <summary>
        /// 地区下没有时取地区 "0" 下同标识的规则
        /// </summary>
        ICheck GetCheck(string area, string token);

        List<ICheck> GetChecksByArea(string area);

        List<ICheck> GetChecksByToken(string token);

        List<ICheck> GetChecks();
    }
}
