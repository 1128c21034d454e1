/*
 * Returns true for a record whose project name is null or empty, testing each of the three record
 * kinds in turn.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Zb
{
    /// <summary>
    /// 检查项目名称为空
    /// </summary>
    public class CheckXmmcIsEmpty : CheckQdBase
    {
        public CheckXmmcIsEmpty()
        {
        }

        public override bool CheckInfo(object obj)
        {
            if (obj == null) return false;
            if (obj is OtecRecord oTec) return string.IsNullOrEmpty(oTec.Name);
            else if (obj is BillDivisionItem xFbfx) return string.IsNullOrEmpty(xFbfx.Name);
            else if (obj is BillTechItem xTec) return string.IsNullOrEmpty(xTec.Name);
            // A non-null object of an unrecognised type returns true, unlike null, which returns
            // false.
            return true;
        }
    }
}
