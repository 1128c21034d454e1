/*
 * Returns true for a record whose amount is negative, testing the four record kinds by type
 * pattern.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查金额小于0
    /// </summary>
    public class CheckIsAmountBelowZero : CheckQdBase
    {
        public CheckIsAmountBelowZero()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            if (obj is OtecRecord oTec) return oTec.Amount < 0;
            else if (obj is BillDivisionItem xFbfx) return xFbfx.Amount < 0;
            else if (obj is BillTechItem xTec) return xTec.Amount < 0;
            else if (obj is XRgLimited xRgLimited) return xRgLimited.Amount < 0;
            // Any other non-null type returns true, while null returned false above, so null and
            // unknown types are handled differently.
            return true;
        }
    }
}
