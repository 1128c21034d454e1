/*
 * Flags bill items whose code appears in the SubSource of an active record from GetOClList while
 * none of the item's sub-resource rows match that record. For each division item and technical
 * item of Type 8 or 9, every record with Status "1" has its SubSource split on ';'. When one entry
 * equals the item code, the item's sub-resource rows (Sid equal to the item Id) are compared with
 * the record's Code, Name and Unit. Hits from both passes go into one list stored under the
 * "default" key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Tb
{
    public class CheckNoClLimited : CheckBaseCode
    {
        public CheckNoClLimited()
        {
           
        }

        public override void DoCalu()
        {
            // InitData runs before any list is read below.
            InitData();

            var oCls = GetOClList();
            var resultData = new List<CheckResultData>();
            // Types 8 and 9 inclusive; a null list from the getter skips the whole division pass
            // without error.
            var xfbfxList = GetXFbfxList()?.Where(t => t.Type >= 8 && t.Type <= 9)?.ToList();
            if (xfbfxList != null)
            {
                foreach (var item in xfbfxList)
                {
                    foreach (var oCl in oCls)
                    {
                        if (!"1".Equals(oCl.Status))
                        {
                            continue;
                        }

                        var cls = oCl.SubSource;
                        var clss = cls.Split(';');
                        // An item code listed twice in one SubSource, or under several active
                        // records, yields one result per match.
                        foreach (var cl in clss)
                        {
                            if (item.Code != cl)
                            {
                                continue;
                            }

                            // The sub-resource list is fetched again for every code match, then
                            // filtered to the rows that belong to this item.
                            var rcj = GetXfbfxSubRcjList().Where(w => w.Sid == item.Id).ToList();
                            var m = 0;
                            // m counts rows that differ from the record in ClassName against Code,
                            // in Name, or in Unit.
                            foreach (var bpXFbfxSubRcj in rcj)
                            {
                                if (oCl.Code.Equals(bpXFbfxSubRcj.ClassName) && oCl.Name.Equals(bpXFbfxSubRcj.Name) &&
                                    oCl.Unit.Equals(bpXFbfxSubRcj.Unit))
                                {
                                    continue;
                                }
                                m++;
                            }

                            // The item is reported only when every row differs: with 3 rows and 1
                            // match, m is 2 and the item is skipped; with no rows at all, 0 equals
                            // 0 and it is reported.
                            if (rcj.Count != m)
                            {
                                continue;
                            }

                            var result = new CheckResultData
                            {
                                CheckName = GetCheckName(item.Mid, item.Pid),
                                CheckDesc = CheckDesc,
                                Code = item.Code,
                                Name = item.Name,
                                TendValue = item.Code,
                                StdValue = string.Empty,
                            };

                            resultData.Add(result);
                        }
                    }
                }
            }

            // The technical-measure pass repeats the same steps, using GetXTecList and
            // GetXtecSubrcjList.
            var xtecList = GetXTecList()?.Where(t => t.Type >= 8 && t.Type <= 9)?.ToList();
            if (xtecList != null)
            {
                foreach (var item in xtecList)
                {
                    foreach (var oCl in oCls)
                    {
                        if (!"1".Equals(oCl.Status))
                        {
                            continue;
                        }

                        var cls = oCl.SubSource;
                        var clss = cls.Split(';');
                        foreach (var cl in clss)
                        {
                            if (item.Code != cl)
                            {
                                continue;
                            }

                            var rcj = GetXtecSubrcjList().Where(w => w.Sid == item.Id).ToList();
                            var m = 0;
                            foreach (var bpXFbfxSubRcj in rcj)
                            {
                                if (oCl.Code.Equals(bpXFbfxSubRcj.ClassName) && oCl.Name.Equals(bpXFbfxSubRcj.Name) &&
                                    oCl.Unit.Equals(bpXFbfxSubRcj.Unit))
                                {
                                    continue;
                                }
                                m++;
                            }

                            if (rcj.Count != m)
                            {
                                continue;
                            }

                            var result = new CheckResultData
                            {
                                CheckName = GetCheckName(item.Mid, item.Pid),
                                CheckDesc = CheckDesc,
                                Code = item.Code,
                                Name = item.Name,
                                TendValue = item.Code,
                                StdValue = string.Empty,
                            };

                            resultData.Add(result);
                        }
                    }
                }
            }

            // Both passes share one list, so results are stored once under the "default" key after
            // the loops.
            CheckResultData.Add("default", resultData);
        }
    }
}
