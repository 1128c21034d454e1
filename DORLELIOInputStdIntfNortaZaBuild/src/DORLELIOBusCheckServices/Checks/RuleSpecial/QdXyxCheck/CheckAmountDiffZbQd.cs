/*
 * Reports bill items whose Amount differs between the two compared item sets, by supplying the
 * value and comparison hooks that CheckBillDifference.DoCaluEx calls for each item key found on
 * both sides. Division and tech items are handled alike; any other object gives an empty value and
 * counts as matching.
 */
using System;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    /// <summary>
    /// 清单合价与招标风不一致
    /// </summary>
    public class CheckAmountDiffZbQd : CheckBillDifference
    {
        public CheckAmountDiffZbQd() : base()
        {

        }
        /// <summary>
        /// 清单含量
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override string CaluValue(Object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    return DoubletoString(ToDoubleOrZero(fbfx.Amount));
                case BillTechItem tec:
                    return DoubletoString(ToDoubleOrZero(tec.Amount));
                // Unknown types yield an empty string rather than throwing.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 招标含量
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override string TendValue(Object obj)
        {
            switch (obj)
            {
                case BillDivisionItem fbfx:
                    return DoubletoString(ToDoubleOrZero(fbfx.Amount));
                case BillTechItem tec:
                    return DoubletoString(ToDoubleOrZero(tec.Amount));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 不一致，则flase
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public override bool CheckInfo(Object obj1, Object obj2)
        {
            // Amounts are compared by their ToString text, not numerically, and true means nothing
            // is recorded. obj2 must be the same item type as obj1, because the explicit cast
            // throws InvalidCastException otherwise.
            switch (obj1)
            {
                case BillDivisionItem fbfx:
                    var zb = (BillDivisionItem)obj2;
                    return fbfx.Amount.ToString() == zb.Amount.ToString();
                case BillTechItem tec:
                    var zb2 = (BillTechItem)obj2;
                    return tec.Amount.ToString() == zb2.Amount.ToString();
                default:
                    // Other types are treated as equal, so they never produce a result row.
                    return true;
            }
        }
    }
}
