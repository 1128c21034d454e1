/*
 * Reports records in DicOTec, DicOOdd or DicOJg whose key is absent from the matching DicZbOTec,
 * DicZbOOdd or DicZbOJg, which is the reverse direction of CheckZtLessThanZbQd, with one result
 * per extra key. Each result's CheckDesc carries a suffix naming the category.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtMoreThanZbQd : CheckZtQdXysBase
    {

        /// <summary>
        /// The pairs are handled in turn, so results come grouped by category in the order Tec,
        /// Odd, Jg, and a null source dictionary skips its block.
        /// </summary>
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicOTec != null)
            {
                foreach (var key in DicOTec.Keys)
                {
                    // The Zb dictionary of each pair is read without a null test, so it must be
                    // non-null whenever its counterpart is.
                    if (DicZbOTec.ContainsKey(key))
                    {
                        continue;
                    }
                    var item = DicOTec[key];
                    // The record exists only on this side, so TendValue and StdValue are both
                    // computed from it.
                    CheckResultData item2 = new()
                    {
                        CheckName = this.GetCheckName(),
                        CheckDesc = this.CheckDesc + "(技术措施)",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = TendValue(item),
                        StdValue = CaluValue(item)
                    };
                    lst.Add(item2);
                }
            }
            if (DicOOdd != null)
            {
                foreach (var key in DicOOdd.Keys)
                {
                    if (DicZbOOdd.ContainsKey(key))
                    {
                        continue;
                    }
                    var item = DicOOdd[key];
                    CheckResultData item2 = new()
                    {
                        CheckName = this.GetCheckName(),
                        CheckDesc = this.CheckDesc + "(计日工)",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = TendValue(item),
                        StdValue = CaluValue(item)
                    };
                    lst.Add(item2);
                }
            }

            // Unlike CheckZtLessThanZbQd, this direction also compares the DicOJg pair.
            if (DicOJg != null)
            {
                foreach (var key in DicOJg.Keys)
                {
                    if (DicZbOJg.ContainsKey(key))
                    {
                        continue;
                    }
                    var item = DicOJg[key];
                    CheckResultData item2 = new()
                    {
                        CheckName = this.GetCheckName(),
                        CheckDesc = this.CheckDesc + "(总承包服务费)",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = TendValue(item),
                        StdValue = CaluValue(item)
                    };
                    lst.Add(item2);
                }
            }
        }
    }
}
