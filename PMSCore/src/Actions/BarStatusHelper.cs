/*
 * Fetches the active workbench from the bundle context and refreshes its command bar on that
 * workbench's UI thread.
 */
using System;
using System.Windows;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Public;

namespace PMSCore.Actions
{
    class BarStatusHelper
    {
        static IWorkBench _workBench;
       
        public static void UpdateBarButtonsStatus()
        {
            _workBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            Window window = _workBench as Window;
            // When the workbench is not a WPF Window, nothing runs and the bar is not refreshed.
            window?.Dispatcher.Invoke(new Action(() =>{
            _workBench.CommandBar.UpdateStatus();
            }));           
        }
    }
}
