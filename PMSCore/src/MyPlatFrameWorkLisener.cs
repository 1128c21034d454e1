using System.Windows;
using System.Windows.Controls;
using PMSFramework.Core;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Public;
using PMSCore.Actions;
using PMSPlatFrameWork.ui.defaultview;

namespace PMSCore
{
    /// <summary>
    /// Receives platform-wide events; only opening a history project does anything here.
    /// </summary>
    class MyPlatFrameWorkLisener : PlatFrameWorkLisener
    {
        public override void Notifyed(PlatFrameWorkLisenerEvent platFrameWorkLisenerEvent)
        {
            switch (platFrameWorkLisenerEvent)
            {
                case PlatFrameWorkLisenerEvent.NEW_PROJECT:
                    break;

                case PlatFrameWorkLisenerEvent.OPEN_HISTORY_PROJECT:

                    // The "history" window factory registered in BundleActivator.Start must exist
                    // before this event fires, otherwise CreateWorkBenchWindow has nothing to
                    // build.
                    IMainPlatForm platFormsvr = PlatFormHelper.GetPlatFormSvr(BundleActivator.BundleContext);
                    IWorkBench activeWorkBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
                    IWorkBenchWindow hisBenchWindow = platFormsvr.CreateWorkBenchWindow(activeWorkBench, "history", "");
                    hisBenchWindow.WorkBenchWindowActive = true;
                    // Refreshes toolbar enablement after the history window becomes active.
                    BarStatusHelper.UpdateBarButtonsStatus();


                    break;

                case PlatFrameWorkLisenerEvent.SAVE_PROJECT:
                    break;
            }
        }
    }
}
