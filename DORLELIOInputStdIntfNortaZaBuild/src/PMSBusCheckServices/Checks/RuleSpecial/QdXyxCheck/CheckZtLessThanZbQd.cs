/*
 * Reports records present in DicZbOTec or DicZbOOdd whose key is absent from DicOTec or DicOOdd
 * respectively, with one result per missing key.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtLessThanZbQd : CheckZtQdXysBase
    {

        /// <summary>
        /// Each missing record exists on only one side, so TendValue and StdValue are both computed
        /// from that same record, and the CheckDesc suffix names the category being checked.
        /// </summary>
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicZbOTec != null)
            {
                foreach (var key in DicZbOTec.Keys)
                {
                    // DicOTec is read without a null test, so it must be non-null whenever
                    // DicZbOTec is; the same holds for DicOOdd below.
                    if (DicOTec.ContainsKey(key))
                    {
                        continue;
                    }
                    var item = DicZbOTec[key];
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
            // Repeats the same lookup for the second dictionary pair, labelled with its own
            // suffix.
            if (DicZbOOdd != null)
            {
                foreach (var key in DicZbOOdd.Keys)
                {
                    if (DicOOdd.ContainsKey(key))
                    {
                        continue;
                    }
                    var item = DicZbOOdd[key];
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
        }
    }
}
