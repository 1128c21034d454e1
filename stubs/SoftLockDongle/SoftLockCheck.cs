// Stand-in for the soft-lock dongle (a USB licence device) that the start-up check reads: no dongle
// is attached here, so the check finds none and fails. The check stays in force.
using PMSCommonApi.SoftLock;

namespace SoftLockDongle
{
    public class SoftLockCheck : ISoftLockCheck
    {
        /// <summary>
        /// False: there is no dongle to find.
        /// </summary>
        public bool Execute()
        {
            return false;
        }
    }
}
