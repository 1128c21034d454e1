/*
 * Flags an item whose StandardDescription is null or empty, for OtecRecord, BillDivisionItem and
 * BillTechItem; a null argument is never flagged, while any other object type is always flagged.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    public class CheckXmtzIsEmpty : CheckQdBase
    {
        public CheckXmtzIsEmpty()
        {
            
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            switch (obj)
            {
                case OtecRecord item:
                    return string.IsNullOrEmpty(item.StandardDescription);
                case BillDivisionItem item:
                    return string.IsNullOrEmpty(item.StandardDescription);
                case BillTechItem item:
                    return string.IsNullOrEmpty(item.StandardDescription);
            }
            // Non-null objects of any other type fall through to here and count as failing.
            return true;
        }
    }
}
