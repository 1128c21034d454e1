/*
 * Static helpers that prepare and query the activity list of a review workflow. Activities are
 * numbered by position, neighbours are linked through those numbers, and codes are assigned in
 * two-digit groups with four-digit members. The lookups by subject and by name rely on that code
 * layout, so codes must be generated before they are used. The name and subject setters fill a
 * step, a list of up to five activities, by fixed position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;

namespace SolraTra.FlowXml
{
    public static class FlowHelp
    {
        public static void GenActivityId(ProcessActivitys pa)
        {
            if (pa?.Activitys == null) return;

            int Id = 0;
            // Ids are 1-based and follow list order, so the first activity gets "1";
            // GenActivityAssociate relies on this numbering.
            foreach (Activity pai in pa.Activitys)
            {
                Id++;
                pai.ActivityId = Id.ToString();
            }
        }

        public static void GenActivityCode(ProcessActivitys pa)
        {
            Console.WriteLine(1.ToString());
            if (pa?.Activitys == null) return;

            int i = 0;
            int j = 0;
            int k = 0;

            foreach (Activity pai in pa.Activitys)
            {
                // Initial, dummy and completion activities open a new group: i rises and the
                // member counter j resets, so the head gets a two-digit code such as "02".
                // Activities before the first head fall into group "00".
                if ((pai.ActivityType == EasyWorkFlowActivityType.AtInitial.EnumToIntStr())
                    || (pai.ActivityType == EasyWorkFlowActivityType.AtDummy.EnumToIntStr())
                    || (pai.ActivityType == EasyWorkFlowActivityType.AtCompletion.EnumToIntStr()))
                {
                    i++;
                    j = 0;
                    k = 0;
                    pai.ActivityCode = $"{i:D2}";
                }
                else
                {
                    // k is taken from j before j is incremented, which gives the second slot of
                    // each block of four members: members 1-4 of group 2 get codes 0201-0204 and
                    // extended code 0202, and members 5-8 get 0205-0208 and extended code 0206.
                    k = (j / 4) * 4 + 2;
                    j++;
                    pai.ActivityCode = $"{i:D2}" + $"{j:D2}";
                    // Only extended text that is not blank and parses is rewritten; any other text
                    // stays as it was.
                    if (!string.IsNullOrWhiteSpace(pai.ActivityExtended.Text))
                    {
                        var ae = ActivityExtendedTextHelp.ParseExtendedText(pai.ActivityExtended.Text);
                        if (ae != null)
                        {
                            ae.Code = $"{i:D2}" + $"{k:D2}";
                            // The parsed object is turned back into text so the new code is kept
                            // in the stored extended text.
                            pai.ActivityExtended.Text = ae.ToString();
                        }
                    }
                }
            }
        }

        public static void GenActivityAssociate(ProcessActivitys pa)
        {
            if (pa?.Activitys == null) return;

            // With N activities the loop bound is N-1 and the inner check stops one step earlier,
            // so i runs from 0 to N-3; with 5 activities this adds the links 1→2, 2→3 and 3→4.
            var Count = pa.Activitys.Count - 1;

            for (int i = 0; i < Count; i++)
            {
                if (i < Count - 1)
                {
                    // Source and target use the 1-based ids from GenActivityId, so that method has
                    // to run first; the name holds the 0-based loop index and each link gets a new
                    // GUID.
                    AssociateData xmlActivityAssociateData = new AssociateData
                    {
                        DisplayName = "TEasyWorkFlowActivityAssociate",
                        AssociateId = Guid.NewGuid().ToString(),
                        AssociateName = i.ToString(),
                        TargetActivityId = (i + 2).ToString(),
                        SourceActivityId = (i + 1).ToString()
                    };
                    // pa.Associates must already exist, because only the activity list is checked
                    // for null.
                    pa.Associates.Add(xmlActivityAssociateData);
                }
            }
        }

        /// <summary>
        /// Setter callback that lets one positional routine write either the name or the subject of
        /// an activity.
        /// </summary>
        public delegate void SetActivityPropVlaue(Activity ac, string value);

        public static void SetStepName(List<Activity> step, string value)
        {
            if (step == null) return;
            SetActivityNameValue(step, value, SetActivityName);
        }

        public static void SetStepSubject(List<Activity> step, string value)
        {
            if (step == null) return;
            SetActivitySubjectValue(step, value, SetActivitySubject);
        }

        /// <summary>
        /// Positions past the end of the list are skipped, so a step shorter than five activities
        /// is filled as far as it goes.
        /// </summary>
        private static void SetActivityPropByIndex(List<Activity> step, int i, string value, SetActivityPropVlaue setValue)
        {
            if (step.Count > i)
            {
                setValue(step.ElementAt(i), value);
            }
        }

        public static void SetActivityName(Activity ac, string value)
        {
            ac.ActivityName = value;
        }

        public static void SetActivitySubject(Activity ac, string value)
        {
            ac.ActivitySubject = value;
        }

        private static void SetActivityNameValue(List<Activity> step, string name, SetActivityPropVlaue setValue)
        {
            //投票表决环节
            SetActivityPropByIndex(step, 0, name ?? "", setValue);
            // A null name becomes an empty string only at position 0; at the other positions
            // concatenation turns null into the bare suffix, and position 2 receives null.
            SetActivityPropByIndex(step, 1, name + ActivityHelp.ActivityNamePrex_Qb, setValue);
            SetActivityPropByIndex(step, 2, name, setValue);
            SetActivityPropByIndex(step, 3, name + ActivityHelp.ActivityNamePrex_Vote, setValue);
            SetActivityPropByIndex(step, 4, name + ActivityHelp.ActivityNamePrex_Sum, setValue);
        }

        private static void SetActivitySubjectValue(List<Activity> step, string subject, SetActivityPropVlaue setValue)
        {
            // Position 0 is left out, so its subject is never changed here.
            SetActivityPropByIndex(step, 1, subject, setValue);
            SetActivityPropByIndex(step, 2, subject, setValue);
            SetActivityPropByIndex(step, 3, subject, setValue);
            SetActivityPropByIndex(step, 4, subject, setValue);
        }

        public static string CheckSubjectIsDuplicate(ProcessActivitys pa)
        {
            // Counts ActivityName values, not subjects, ignoring blank ones, and returns the first
            // name met with a count above one while enumerating the dictionary, or an empty string
            // when every name is unique.
            var dicSub = new Dictionary<string, int>();
            foreach (Activity pai in pa.Activitys)
            {
                if (!string.IsNullOrWhiteSpace(pai.ActivityName))
                {
                    if (!dicSub.ContainsKey(pai.ActivityName))
                    {
                        dicSub.Add(pai.ActivityName, 1);
                    }
                    else
                    {
                        dicSub[pai.ActivityName] = dicSub[pai.ActivityName] + 1;
                    }
                }
            }

            foreach (var kvp in dicSub)
            {
                if (dicSub[kvp.Key] > 1)
                {
                    return kvp.Key;
                }
            }

            return "";
        }

        /// <summary>
        /// 通过环节主题前辍得到环节主题序号，如评审员重复定义通用指标时，用此方法得到环节主题名“评审员_N”中的N
        /// </summary>
        /// <param name="acs">所有环节</param>
        /// <param name="prex">环节主题前辍</param>
        /// <returns>返回环节主题序号</returns>
        public static int GetSubjectCountByPrex(List<Activity> acs, string prex)
        {
            int i = 0;
            bool ex = false;

            // Counts interaction activities whose subject equals prex exactly; if there are none
            // the method returns 0.
            var atys = acs
                .Where(p => p.ActivityType == EasyWorkFlowActivityType.AtInteraction.EnumToIntStr() &&
                            !string.IsNullOrWhiteSpace(p.ActivitySubject) && p.ActivitySubject.Equals(prex))
                .ToList();

            if (atys.Count > 0)
            {
                i = atys.Count;

                // If prex ends in a digit, the digit is dropped to get the base and numbers are
                // read right after the base; otherwise numbers are read one character after prex,
                // skipping one separator character.
                var s = prex.Substring(prex.Length - 1);
                var sInt = -1;

                var sStartWith = prex;
                var subLen = (prex.Length);
                if (int.TryParse(s, out sInt))
                {
                    sStartWith = prex.Substring(0, prex.Length - 1);
                    subLen = sStartWith.Length;
                }
                else
                {
                    subLen += 1;
                }

                atys = acs.Where(p => p.ActivityType == EasyWorkFlowActivityType.AtInteraction.EnumToIntStr() &&
                                      !string.IsNullOrWhiteSpace(p.ActivitySubject) &&
                                      p.ActivitySubject.StartsWith(sStartWith)).ToList();
                // Example with subjects "Rev" and "Rev_2" and prex "Rev": the exact count sets i
                // to 1, "Rev" leaves an empty tail that does not parse, and "Rev_2" gives 2, so i
                // becomes 2, ex is set and 3 is returned. With only "Rev" the result stays 1.
                foreach (var kv in atys)
                {
                    // The start index is capped at the subject length, so a subject equal to the
                    // base gives an empty tail instead of throwing.
                    s = kv.ActivitySubject.Substring(subLen > kv.ActivitySubject.Length ? kv.ActivitySubject.Length : subLen);
                    sInt = 0;
                    // A failed parse sets sInt to 0, so a non-numeric tail neither raises i nor
                    // sets ex.
                    if (int.TryParse(s, out sInt))
                    {
                        if (sInt > i)
                        {
                            i = sInt;
                        }
                    }

                    if (sInt > 0)
                    {
                        ex = true;
                    }
                }
            }

            // Once any numbered subject exists the result is the highest number plus one;
            // otherwise it is the plain exact-match count.
            return i > 0 ? (ex ? i + 1 : i) : i;
        }

        /// <summary>
        /// 通过环节主题得到相应的环节
        /// </summary>
        /// <param name="pac">所有环节</param>
        /// <param name="subject">环节主题名</param>
        /// <returns>返回相应的环节</returns>
        public static List<Activity> GetActivitiesBySubject(ProcessActivitys pac, string subject)
        {
            var ret = new List<Activity>();
            var atys = pac.Activitys;
            // Finds the first four-digit member with extended type "1" and this subject; its first
            // two characters are its group code from GenActivityCode. With no match an empty list
            // is returned.
            var curAty = atys
                    .FirstOrDefault(p => p.ActivityCode.Length == 4 && p.ActivityExtended.ExtendedType == "1" && p.ActivitySubject.Equals(subject));
            if (curAty != null)
            {
                var prex = curAty.ActivityCode.Substring(0, 2);

                var cur = atys.Where(p => p.ActivityCode.Length==2 && p.ActivityCode.Equals(prex)).ToList();
                if(cur.Count>0) ret.AddRange(cur);

                var sub = atys.Where(p => p.ActivityCode.Length == 4 && p.ActivityExtended.ExtendedType == "1" && p.ActivityCode.StartsWith(prex)).ToList();
                // For each type-"1" member of the group, every activity whose extended text
                // contains that member's code followed by a comma is added after the group head.
                foreach (var kv in sub)
                {
                    var code = kv.ActivityCode;
                    // Matching is by substring, so an activity that mentions several member codes
                    // is added once per code.
                    var curs = atys.Where(p => p.ActivityExtended.Text.Contains(code + ",")).ToList();
                    if(curs.Count>0) ret.AddRange(curs);
                }
            }
            return ret;
        }

        public static List<Activity> GetActivitiesByActivityName(ProcessActivitys pac, string activityname)
        {
            var ret=new List<Activity>();
            var atys = pac.Activitys;
            // Only a two-digit group head with extended type "1" can match; since codes are fixed
            // width, the prefix match below returns that head and its four-digit members.
            var curAty = atys.FirstOrDefault(p => p.ActivityCode.Length == 2 && p.ActivityExtended.ExtendedType == "1" && p.ActivityName.Equals(activityname));
            if (curAty != null)
            {
                var prex = curAty.ActivityCode;
                var curs = atys.Where(p =>p.ActivityCode.StartsWith(prex))
                    .ToList();
                if(curs.Count>0) ret.AddRange(curs);
            }
            return ret;
        }
    }
}
