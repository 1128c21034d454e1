/*
 * Level-2 check that flags a division or technical item when UpperLimit or SelfPay prints exactly
 * as "0"; a null value prints as empty text and is not flagged, and other object types return
 * false.
 */
using System;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdCheck.Tb
{
    public class CheckUnitPriceIsZero : CheckQdBase
    {
        public CheckUnitPriceIsZero()
        {
            Level = 2;
        }

        public override bool CheckInfo(object obj)
        {
            switch (obj)
            {
                case BillDivisionItem item:
                    return item.UpperLimit.ToString().Equals("0") || item.SelfPay.ToString().Equals("0");
                case BillTechItem item:
                    return item.UpperLimit.ToString().Equals("0")  || item.SelfPay.ToString().Equals("0");
            }
            return false;
        }
    }
}
