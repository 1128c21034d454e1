/*
 * Level-3 check that flags a division item whose UpperLimit has no value, since a null nullable
 * prints as empty text; the cast throws for any other type.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Tb
{
    public class CheckUnitPriceIsEmpty : CheckQdBase
    {
        public CheckUnitPriceIsEmpty()
        {
            Level = 3;
        }

        public override bool CheckInfo(object obj)
        {
            var item =(BillDivisionItem) obj;
            return string.IsNullOrEmpty(item.UpperLimit.ToString());
        }
    }
}
