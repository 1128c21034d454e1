/*
 * Returns true for a record whose project code is an empty string, for the three record kinds that
 * carry a code.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查项目编码为空
    /// </summary>
    public class CheckIsCodeEmpty : CheckQdBase
    {
        public CheckIsCodeEmpty()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            // A null code gives a null length, which does not equal 0, so only an empty string
            // returns true, not a missing code.
            if (obj is OtecRecord oTec) return oTec.Code?.Length == 0;
            else if (obj is BillDivisionItem xFbfx) return xFbfx.Code?.Length == 0;
            else if (obj is BillTechItem xTec) return xTec.Code?.Length == 0;
            // Any other non-null type returns true.
            return true;
        }
    }
}
