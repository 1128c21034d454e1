/*
 * Reports structure nodes that are missing from the quote. Each key in DicZbBpMonomial that
 * DicBpMonomial lacks adds one result tagged as a missing monomial project, and each key in
 * DicZbBpSingleUnit that DicBpSingleUnit lacks adds one result tagged as a missing specialty
 * project. Nodes are matched by dictionary key only. Results are appended to the caller's list,
 * and the dictionaries, CheckDesc and GetCheckName come from CheckOtherXysBase.
 */
using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.Bus.CheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 报价书结构少项（少单项和少专业）
    /// </summary>
    public class CheckNodeLessThanZb : CheckOtherXysBase
    {
        public CheckNodeLessThanZb()
        {
        }
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            // A null DicZbBpMonomial skips this pass, and it adds no results.
            if (DicZbBpMonomial!=null)
            {
                foreach (var key in DicZbBpMonomial.Keys)
                {
                    if (DicBpMonomial.ContainsKey(key))
                    {
                        continue;
                    }
                    else
                    {
                        var bp = DicZbBpMonomial[key];
                        CheckResultData crd = new CheckResultData()
                        {
                            CheckName = GetCheckName(bp.Id),
                            CheckDesc = CheckDesc + "(少单项工程)",
                            Code = string.Empty,
                            Name = bp.Name,
                            TendValue = string.Empty,
                            StdValue = string.Empty
                        };
                        lst.Add(crd);
                    }
                }
            }

            if (DicZbBpSingleUnit != null)
            {
                foreach (var key in DicZbBpSingleUnit.Keys)
                {
                    if (DicBpSingleUnit.ContainsKey(key))
                    {
                        continue;
                    }
                    else
                    {
                        var bp = DicZbBpSingleUnit[key];
                        CheckResultData crd = new CheckResultData()
                        {
                            CheckName = GetCheckName(bp.Pid),
                            CheckDesc = CheckDesc + "(少专业工程)",
                            Code = string.Empty,
                            Name = bp.Name,
                            TendValue = string.Empty,
                            StdValue = string.Empty
                        };
                        lst.Add(crd);
                    }
                }

            }
        }
    }
}
