/*
 * Returns true for a record whose amount is zero, judged by comparing the amount's text with "0".
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using System;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查金额为0
    /// </summary>
    public class CheckIsAmountZero : CheckQdBase
    {
        public CheckIsAmountZero()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            // The test is on the default text form, so an amount counts only when ToString gives
            // exactly "0"; text such as "0.00" does not equal "0".
            if (obj is OtecRecord oTec) return oTec.Amount.ToString().Equals("0");
            else if (obj is BillDivisionItem xFbfx) return xFbfx.Amount.ToString().Equals("0");
            else if (obj is BillTechItem xTec) return xTec.Amount.ToString().Equals("0");
            else if (obj is XRgLimited xRgLimited) return xRgLimited.Amount.ToString().Equals("0");
            // Any other non-null type returns true, while null returned false above.
            return true;
        }
    }
}
