/*
 * Returns true for a record whose unit of measure is null or empty, for the three record kinds
 * that have a unit.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查计量单位为空
    /// </summary>
    public class CheckIsUnitEmpty : CheckQdBase
    {
        public CheckIsUnitEmpty()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            if (obj is OtecRecord oTec) return string.IsNullOrEmpty(oTec.Unit);
            else if (obj is BillDivisionItem xFbfx) return string.IsNullOrEmpty(xFbfx.Unit);
            else if (obj is BillTechItem xTec) return string.IsNullOrEmpty(xTec.Unit);
            // Null input returned false above, and any other non-null type returns true here.
            return true;
        }
    }
}
