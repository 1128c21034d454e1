/*
 * Delegate shape for reporting progress as a single work value.
 */
namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Common
{
    public delegate void AsynNotifyPercentEventHandler(double work);
}
