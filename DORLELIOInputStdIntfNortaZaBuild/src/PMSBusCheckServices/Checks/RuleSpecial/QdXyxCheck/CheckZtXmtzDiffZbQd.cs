/*
 * Compares a bill item's StandardDescription with that of its tender counterpart while ignoring
 * all whitespace. Both CaluValue and TendValue report the raw text.
 */
using System;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtXmtzDiffZbQd : CheckZtQdDiffZbQd
    {
        public CheckZtXmtzDiffZbQd()
        {
        }
        public override string CaluValue(object obj)
        {
            if (obj as OtecRecord is OtecRecord td)
                return td.StandardDescription;
            return string.Empty;
        }
        public override string TendValue(object obj)
        {
            if (obj as OtecRecord is OtecRecord td)
                return td.StandardDescription;
            return string.Empty;
        }
        public override bool CheckInfo(object obj1, object obj2)
        {
            // Anything other than a bill item counts as matching. The second argument is cast
            // without a check, so it must be a bill item too.
            if (obj1 as OtecRecord is OtecRecord td)
            {
                var td2 = (OtecRecord)obj2;
                // Spaces, tabs, carriage returns and line feeds are removed before comparing. For
                // example, "A\r\n B" and "AB" both become "AB" and match.
                string str1 = td.StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
                string str2 = td2.StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
                return str1 == str2;
            }
            return true;
        }
    }
}
