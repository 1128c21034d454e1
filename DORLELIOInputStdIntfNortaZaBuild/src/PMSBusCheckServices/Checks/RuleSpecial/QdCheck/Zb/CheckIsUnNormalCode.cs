/*
 * Returns true for a record whose project code is neither empty nor twelve characters long.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查项目编码不正常
    /// </summary>
    public class CheckIsUnNormalCode : CheckQdBase
    {
        public CheckIsUnNormalCode()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            // Both comparisons are lifted, so a null code makes each of them true and returns
            // true. A 4-character code such as "0101" returns true, while an empty or 12-character
            // code does not.
            if (obj is OtecRecord oTec) return oTec.Code?.Length != 12 && oTec.Code?.Length != 0;
            else if (obj is BillDivisionItem xFbfx) return xFbfx.Code?.Length != 12 && xFbfx.Code?.Length != 0;
            else if (obj is BillTechItem xTec) return xTec.Code?.Length != 12 && xTec.Code?.Length != 0;
            return true;
        }
    }
}
