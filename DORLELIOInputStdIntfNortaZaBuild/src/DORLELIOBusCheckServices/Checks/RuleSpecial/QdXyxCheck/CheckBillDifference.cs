/*
 * Compares bill items with the Zb items that share the same dictionary key, first for division
 * items and then for tech items, and writes a CheckResultData row for each pair that CheckInfo
 * rejects. Subclasses supply the test through CheckInfo and the shown values through TendValue and
 * CaluValue. Keys found on only one side are skipped here.
 */
using System;
using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 清单项目与招标不一致（子目）
    /// </summary>
    public class CheckBillDifference : CheckQdXysBase
    {
        public CheckBillDifference() : base()
        {

        }
        /// <summary>
        /// The default test passes every pair, so this class on its own reports nothing;
        /// CheckAmountDiffZbQd overrides it.
        /// </summary>
        public virtual bool CheckInfo(Object obj1, Object obj2)
        {
            return true;
        }

        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicXFbfx != null)
            {
                foreach (var c in DicXFbfx.Keys)
                {
                    var qd = DicXFbfx[c];
                    // Only keys present in both dictionaries are compared.
                    if (!DicZbXFbfx.ContainsKey(c))
                    {
                        continue;
                    }
                    var zb = DicZbXFbfx[c];
                    // A true result means the pair agrees and no row is written.
                    if (CheckInfo(qd, zb))
                    {
                        continue;
                    }
                    // CheckName is built from the bill item's Mid and Pid, and the suffix marks
                    // the division section.
                    var info = new CheckResultData() { CheckName = GetCheckName(qd.Mid, qd.Pid), CheckDesc = CheckDesc + "(分部分项)" };
                    info.Code = qd.Code;
                    info.Name = qd.Name;
                    // TendValue is read from the bill item and StdValue from the Zb item, so one
                    // row shows both sides.
                    info.TendValue = TendValue(qd);
                    info.StdValue = CaluValue(zb);
                    lst.Add(info);
                }
            }
            // The tech dictionaries go through the same steps, with their own suffix.
            if (DicXTec != null)
            {
                foreach (var c in DicXTec.Keys)
                {
                    var qd = DicXTec[c];
                    if (!DicZbXTec.ContainsKey(c))
                    {
                        continue;
                    }
                    var zb = DicZbXTec[c];
                    if (CheckInfo(qd, zb))
                    {
                        continue;
                    }
                    var info = new CheckResultData() { CheckName = GetCheckName(qd.Mid, qd.Pid), CheckDesc = CheckDesc + "(技术措施)" };
                    info.Code = qd.Code;
                    info.Name = qd.Name;
                    info.TendValue = TendValue(qd);
                    info.StdValue = CaluValue(zb);
                    lst.Add(info);
                }
            }
        }
    }
}
