/*
 * Delegate shape for reporting progress as work done, with an optional message.
 */
namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Common
{
    public delegate void AsynNotifyAdvanceEventHandler(double work,  string message = "");
}
