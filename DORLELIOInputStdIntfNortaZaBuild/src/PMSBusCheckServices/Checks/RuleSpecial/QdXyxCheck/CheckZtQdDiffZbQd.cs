/*
 * For each key present in both DicOTec and DicZbOTec, asks CheckInfo whether the two records agree
 * and reports them when they do not. Only this pair of dictionaries is compared.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtQdDiffZbQd : CheckZtQdXysBase
    {
        /// <summary>
        /// The base rule treats every pair as matching, so this class reports nothing unless a
        /// subclass such as CheckZtAmountDiffZbQd overrides it.
        /// </summary>
        public virtual bool CheckInfo(object obj1, object obj2)
        {
            return true;
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicOTec != null)
            {
                foreach (var key in DicOTec.Keys)
                {
                    OtecRecord obj1 = DicOTec[key];
                    // Keys found only in DicOTec are skipped here, and DicZbOTec must be non-null
                    // whenever DicOTec is.
                    if (!DicZbOTec.ContainsKey(key))
                    {
                        continue;
                    }
                    OtecRecord obj2 = DicZbOTec[key];

                    if (this.CheckInfo(obj1, obj2))
                    {
                        continue;
                    }
                    // TendValue comes from the DicOTec record and StdValue from its DicZbOTec
                    // counterpart, while Code and Name are taken from the DicOTec side.
                    CheckResultData item2 = new()
                    {
                        CheckName = this.GetCheckName(),
                        CheckDesc = this.CheckDesc + "(技术措施)",
                        Code = obj1.Code,
                        Name = obj1.Name,
                        TendValue = TendValue(obj1),
                        StdValue = CaluValue(obj2)
                    };
                    lst.Add(item2);
                }
            }
        }
    }
}
