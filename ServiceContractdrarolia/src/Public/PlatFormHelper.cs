/*
 * Resolves platform services from a bundle context and finds the active workbench window. Each
 * getter first asks the context for a service reference for the interface type, then fetches the
 * service through that reference. Only GetBundleService checks the reference and returns null when
 * none exists. GetActiveWorkBench goes through the IMainPlatForm service and yields null when that
 * service is null. GetMainWindow calls GetActiveWorkWind and keeps the window only when it is the
 * main view.
 */
using System;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;

namespace ServiceContract.drarolia.Public
{
    public class PlatFormHelper
    {
        public static T GetBundleService<T>(IBundleContext bundleContext) where T : class
        {
            IServiceReference reference = bundleContext.GetServiceReference<T>();
            // Since T is constrained to a class, default(T) is null when no reference is
            // registered.
            return reference != null
                ? bundleContext.GetService<T>(reference)
                : default(T);
        }

        public static IButtonCommand GetButtonCommandSvr(IBundleContext bundleContext)
        {
            IServiceReference reference = bundleContext.GetServiceReference<IButtonCommand>();
            return bundleContext.GetService<IButtonCommand>(reference);
        }

        public static IInputCommand GetInputCommandSvr(IBundleContext bundleContext)
        {
            IServiceReference reference = bundleContext.GetServiceReference<IInputCommand>();
            return bundleContext.GetService<IInputCommand>(reference);
        }

        public static IButtonCommandUpdate GetButtonCommandUpdateSvr(IBundleContext bundleContext)
        {
            IServiceReference reference = bundleContext.GetServiceReference<IButtonCommandUpdate>();
            return bundleContext.GetService<IButtonCommandUpdate>(reference);
        }

        /// <summary>
        /// ActiveWorkBench
        /// </summary>
        /// <param name="bundleContext"></param>
        /// <returns></returns>
        public static IWorkBench GetActiveWorkBench(IBundleContext bundleContext)
        {
            // The null-conditional operator turns a missing platform service into a null workbench
            // instead of an exception.
            return GetPlatFormSvr(bundleContext)?.GetActiveWorkBench();
        }

        /// <summary>
        /// GetActiveWorkBenchWindow  有可能不是主界面
        /// </summary>
        /// <param name="workBench"></param>
        /// <returns></returns>
        public static IWorkBenchWindow GetActiveWorkWind(IWorkBench workBench)
        {
            return workBench.GetActiveWorkBenchWindow();
        }

        /// <summary>
        /// 如果是主界面，则返回，否则空
        /// </summary>
        /// <param name="workBench"></param>
        public static IWorkBenchWindow GetMainWindow(IWorkBench workBench)
        {
            var activeWindow = GetActiveWorkWind(workBench);
            var viewPart = activeWindow as IEasyViewPart ;
            // Putting the constant first means a null ViewToken gives false instead of throwing.
            // The comparison ignores case, so "Main" also qualifies.
            if (viewPart!=null && "main".Equals(viewPart.ViewToken, StringComparison.OrdinalIgnoreCase))
            {
                return activeWindow; 
            }
            // A window that is not an IEasyViewPart also ends up here and returns null.
            return null;
        }

        public static IMainPlatForm GetPlatFormSvr(IBundleContext bundleContext)
        {
            var reference = bundleContext.GetServiceReference<IMainPlatForm>();
            return bundleContext.GetService<IMainPlatForm>(reference);
           
         
        }

    }
}
