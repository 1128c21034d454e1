/*
 * Reports bill items, both division and tech, whose key has no entry in the matching Zb
 * dictionary, adding one CheckResultData row for each one. Both values shown in a row come from
 * the bill item itself, because there is no Zb counterpart to read.
 */
using System;
using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 清单项目多招标（子目）
    /// </summary>
    public class CheckMoreThanZbQd : CheckQdXysBase
    {
        public CheckMoreThanZbQd() : base()
        {

        }
        /// <summary>
        /// 清单含量
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override string CaluValue(Object obj)
        {
            // Passes straight through to the inherited value, so it behaves exactly like the base.
            return base.CaluValue(obj);
        }
        public override string TendValue(Object obj)
        {
            return base.TendValue(obj);
        }
        /// <summary>
        /// Loops over the bill dictionaries, the reverse of CheckLessThanZbQd, which loops over the
        /// Zb ones.
        /// </summary>
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicXFbfx != null)
            {
                foreach (var c in DicXFbfx.Keys)
                {
                    var qd = DicXFbfx[c];
                    // Keys that also exist on the Zb side are skipped; only bill-only keys are
                    // reported.
                    if (DicZbXFbfx.ContainsKey(c))
                    {
                        continue;
                    }
                    // CheckName uses the bill item's Mid and Pid, and the suffix marks the
                    // division section.
                    var info = new CheckResultData() { CheckName = GetCheckName(qd.Mid, qd.Pid), CheckDesc = CheckDesc + "(分部分项)" };
                    info.Code = qd.Code;
                    info.Name = qd.Name;
                    // TendValue and StdValue are both computed from qd.
                    info.TendValue = TendValue(qd);
                    info.StdValue = CaluValue(qd);
                    lst.Add(info);
                }
            }
            // Tech items follow the same steps with their own suffix.
            if (DicXTec != null)
            {
                foreach (var c in DicXTec.Keys)
                {
                    var qd = DicXTec[c];
                    if (DicZbXTec.ContainsKey(c))
                    {
                        continue;
                    }
                    var info = new CheckResultData() { CheckName = GetCheckName(qd.Mid, qd.Pid), CheckDesc = CheckDesc + "(技术措施)" };
                    info.Code = qd.Code;
                    info.Name = qd.Name;
                    info.TendValue = TendValue(qd);
                    info.StdValue = CaluValue(qd);
                    lst.Add(info);
                }
            }
        }
    }
}
