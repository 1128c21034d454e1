using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtXmmcDiffZbQd: CheckZtQdDiffZbQd
    {
        public CheckZtXmmcDiffZbQd()
        {
        }
        /// <summary>
        /// Both sides expose the name, so the reported bid and tender values are the same field.
        /// </summary>
        public override string CaluValue(object obj)
        {
            if (obj as OtecRecord is OtecRecord td)
                return td.Name;
            return string.Empty;
        }
        public override string TendValue(object obj)
        {
            if (obj as OtecRecord is OtecRecord td)
                return td.Name;
            return string.Empty;
        }
        public override bool CheckInfo(object obj1, object obj2)
        {
            // Anything other than a bill item counts as matching. The second argument must also be
            // a bill item; a missing name differs from any recorded one.
            if (obj1 as OtecRecord is OtecRecord td)
            {
                var td2 = (OtecRecord)obj2;
                return td.Name == td2.Name;
            }
            return true;
        }
    }
}
