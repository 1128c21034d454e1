/*
 * Compares the StandardDescription of a bill item from one source with the matching item from the
 * other, for BillDivisionItem and BillTechItem. The shown values are the raw, unstripped
 * descriptions, and other object types show an empty string.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckXmtzDiffZbQd : CheckBillDifference
    {
        public override string CaluValue(object obj)
        {
            return obj switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.StandardDescription,
                BillTechItem valueTuple
                    => valueTuple.StandardDescription,
                _
                    => string.Empty
            };
        }

        public override string TendValue(object obj)
        {
            return obj switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.StandardDescription,
                BillTechItem valueTuple
                    => valueTuple.StandardDescription,
                _
                    => string.Empty,
            };
        }

        /// <summary>
        /// Strips newlines, carriage returns, tabs and spaces from both descriptions before
        /// comparing, so "C20 concrete\r\n" and "C20concrete" match, while any other character
        /// difference is reported. obj2 must share obj1's type since it is cast directly, and other
        /// types always match.
        /// </summary>
        public override bool CheckInfo(object obj1, object obj2)
        {
            return obj1 switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "") == ((BillDivisionItem)obj2).StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", ""),
                BillTechItem valueTuple
                    => valueTuple.StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "") == ((BillTechItem)obj2).StandardDescription.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", ""),
                _
                    => true,
            };
        }
    }
}
