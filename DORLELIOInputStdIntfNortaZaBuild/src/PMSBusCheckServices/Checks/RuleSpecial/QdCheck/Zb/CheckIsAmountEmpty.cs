/*
 * Returns true when a record's amount, turned into text, is null or empty, for the same four
 * record kinds.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查金额为空
    /// </summary>
    public class CheckIsAmountEmpty : CheckQdBase
    {
        public CheckIsAmountEmpty()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj is OtecRecord oTec) return string.IsNullOrEmpty(oTec.Amount.ToString());
            else if (obj is BillDivisionItem xFbfx) return string.IsNullOrEmpty(xFbfx.Amount.ToString());
            else if (obj is BillTechItem xTec) return string.IsNullOrEmpty(xTec.Amount.ToString());
            else if (obj is XRgLimited xRgLimited) return string.IsNullOrEmpty(xRgLimited.Amount.ToString());
            // There is no null guard here: null matches none of the patterns and reaches this
            // line, so null returns true, as does any other type.
            return true;
        }
    }
}
