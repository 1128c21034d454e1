/*
 * Bundle start-up keeps the context in a static field, registers an input command form as the
 * IInputCommand service, builds the input actions, then registers the QdInputView type with the
 * platform module service under a module token; Stop does nothing.
 */
using System.Windows;
using PMSFramework.Core;
using PMSInputModelService.Actions;
using PMSInputModelService.Actions.GalleRo;
using PMSPlatFrameWork.ui;

namespace PMSInputModelService
{
    public class BundleActivator : IBundleActivator
    {
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static IBundleContext BundleContext;

        public void Start(IBundleContext context)
        {
            BundleContext = context;
            BundleContext.RegisterService<IInputCommand>(new PMSPlatFrameWork.ui.defaultview.InputCommandFrameForm(), null); 

                GalleRoActionsBuilder.BuidInputActions();
            // If the context returns no IPlatformModuleService, the null-conditional call skips
            // module registration without throwing.
            context.GetService<IPlatformModuleService>(context.GetServiceReference<IPlatformModuleService>())?.RegisterModule(ServiceContract.drarolia.Consts.PmsConsts.TokenModuleTbs, typeof(View.QdInputView));
        }
        public void Stop(IBundleContext context)
        {

        }
    }
}
