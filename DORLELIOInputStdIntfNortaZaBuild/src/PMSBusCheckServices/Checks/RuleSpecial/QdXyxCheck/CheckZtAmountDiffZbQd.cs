using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckZtAmountDiffZbQd : CheckZtQdDiffZbQd
    {
        public override string CaluValue(object obj)
        {
            return obj switch
            {
                OtecRecord valueTuple
                    => DoubletoString(ToDoubleOrZero(valueTuple.Amount)),
                _
                    => string.Empty,
            };
        }

        public override string TendValue(object obj)
        {
            return obj switch
            {
                OtecRecord valueTuple
                    => DoubletoString(ToDoubleOrZero(valueTuple.Amount)),
                _
                    => string.Empty,
            };
        }

        /// <summary>
        /// Matches on the ToString text of the two raw amounts, not on the converted doubles that
        /// are displayed, and objects that are not OtecRecord always match.
        /// </summary>
        public override bool CheckInfo(object obj1, object obj2)
        {
            return obj1 switch
            {
                OtecRecord valueTuple
                    => valueTuple.Amount.ToString() == ((OtecRecord)obj2).Amount.ToString(),
                _
                    => true,
            };
        }
    }
}
