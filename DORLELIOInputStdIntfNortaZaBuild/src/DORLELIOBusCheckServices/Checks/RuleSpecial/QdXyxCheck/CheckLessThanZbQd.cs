/*
 * Reports Zb items, both division and tech, whose key has no entry in the matching non-Zb
 * dictionary, adding one CheckResultData row per missing key. Both values shown in a row come from
 * the Zb item itself, because there is no counterpart to read.
 */
using System;
using System.Collections.Generic;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 清单项目少于招标（子目）
    /// </summary>
    public class CheckLessThanZbQd : CheckQdXysBase
    {
        public CheckLessThanZbQd() : base()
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
        public override void DoCaluEx(List<CheckResultData> lst)
        {
            if (DicZbXFbfx != null)
            {
                foreach (var c in DicZbXFbfx.Keys)
                {
                    // Keys present on both sides are skipped, so only Zb-only keys are reported.
                    if (DicXFbfx.ContainsKey(c))
                    {
                        continue;
                    }
                    var zb = DicZbXFbfx[c];
                    // CheckName uses the Zb item's Mid and Pid, and the suffix marks the division
                    // section.
                    var info = new CheckResultData() { CheckName = GetCheckName(zb.Mid, zb.Pid), CheckDesc = CheckDesc + "(分部分项)" };
                    info.Code = zb.Code;
                    info.Name = zb.Name;
                    // TendValue and StdValue are both computed from zb.
                    info.TendValue = TendValue(zb);
                    info.StdValue = CaluValue(zb);
                    lst.Add(info);
                }
            }
            // Tech items follow the same steps with their own suffix.
            if (DicZbXTec != null)
            {
                foreach (var c in DicZbXTec.Keys)
                {
                    if (DicXTec.ContainsKey(c))
                    {
                        continue;
                    }
                    var zb = DicZbXTec[c];
                    var info = new CheckResultData() { CheckName = GetCheckName(zb.Mid, zb.Pid), CheckDesc = CheckDesc + "(技术措施)" };
                    info.Code = zb.Code;
                    info.Name = zb.Name;
                    info.TendValue = TendValue(zb);
                    info.StdValue = CaluValue(zb);
                    lst.Add(info);
                }
            }
        }

        /// <summary>
        /// Also a plain pass-through to the base implementation.
        /// </summary>
        public override string TendValue(Object obj)
        {
            return base.TendValue(obj);
        }
    }
}
