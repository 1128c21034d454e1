/*
 * Compares the Name of a bill item from one source with the matching item from the other, handling
 * BillDivisionItem and BillTechItem alike. Both shown values are the item's Name, and any other
 * object type shows an empty string.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckXmccDiffZbQd : CheckBillDifference
    {
        public override string CaluValue(object obj)
        {
            return obj switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.Name,
                BillTechItem valueTuple
                    => valueTuple.Name,
                _
                    => string.Empty
            };
        }

        public override string TendValue(object obj)
        {
            return obj switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.Name,
                BillTechItem valueTuple
                    => valueTuple.Name,
                _
                    => string.Empty,
            };
        }

        /// <summary>
        /// Compares names with plain string equality, so case and spacing count. obj2 must be the
        /// same type as obj1 because it is cast directly, and objects of other types always count
        /// as matching.
        /// </summary>
        public override bool CheckInfo(object obj1, object obj2)
        {
            return obj1 switch
            {
                BillDivisionItem valueTuple
                    => valueTuple.Name == ((BillDivisionItem)obj2).Name,
                BillTechItem valueTuple
                    => valueTuple.Name == ((BillTechItem)obj2).Name,
                _
                    => true,
            };

        }
    }
}
