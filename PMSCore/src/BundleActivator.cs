using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using log4net;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSFramework.Utils;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using PMSCore.View;
using PMSCore.Actions;
using PMSCore.Properties;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb.Template;
using System.Windows.Threading;
using ServiceContract.drarolia;
using System.Xml.Serialization;
using System.Xml;
using PMSCore.Data;

namespace PMSCore
{
    public class BundleActivator : IBundleActivator
    {
        /// <summary>
        /// One logger for the whole bundle, named after BundleActivator.
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static MainWindow PmsWindow;

        public static IBundleContext BundleContext;
        //是否连接到服务器
        public static bool IsConnectInternet = true;

        public static PMSFramework.Utils.Ini IniConfig = null;

        public static string PrjTemporaryDir = String.Empty;

        public static string CreateDir = string.Empty;

        public static string PrjSaveFileName = string.Empty;

        //临时文件
        public static string PrjTempZbFile = string.Empty;

        /// <summary>
        /// Shared lock object; it is created once and never replaced, so every caller locks the
        /// same instance.
        /// </summary>
        static public object Locker1 { get; } = new object();

        public static void ClearFile()
        {
            // Clears the temporary directory and save file name. PrjTempZbFile and CreateDir keep
            // their values.
            PrjTemporaryDir = "";
            PrjSaveFileName = "";
        }
        /// <summary>
        /// 新建Project的Window
        /// </summary>
        public static IWorkBenchWindow CreateNewWorkBenchWindow(IWorkBench workbench, string aParameter, bool aMdi)
        {
            // Each call replaces the static PmsWindow with a new MainWindow, so only the latest
            // main window stays reachable through it.
            PmsWindow = null;
            PmsWindow = new MainWindow();

            return PmsWindow;
        }
        /// <summary>
        /// 打开HistoryWindow
        /// </summary>
        /// <param name="workbench"></param>
        /// <param name="aParameter"></param>
        /// <param name="aMdi"></param>
        /// <returns></returns>
        private static IWorkBenchWindow _his;
        /// <summary>
        /// Caches a single HistoryControl; later calls return the same instance and ignore the
        /// arguments.
        /// </summary>
        public static IWorkBenchWindow CreateHisWorkBenchWindow(IWorkBench workbench, string aParameter, bool aMdi)
        {
            if (_his != null)
                return _his;
            _his = new HistoryControl();
            return _his;
        }

        /// <summary>
        /// 获取注册的模块窗口
        /// </summary>
        /// <returns></returns>
        public static IPlatformModuleService GetModuleSvr()
        {
            IServiceReference reference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(reference);
        }
        /// <summary>
        /// 获取模板服务接口
        /// </summary>
        /// <returns></returns>
        public static ITemplateService GetTemplateService()
        {
            IServiceReference reference = BundleContext.GetServiceReference<ITemplateService>();
            return BundleContext.GetService<ITemplateService>(reference);
        }

        /// <summary>
        /// 注册模块
        /// </summary>
        public static void RegisterModule()
        {
            RegisterModule("NewTbWizard", typeof(NewTbWizard));

            RegisterModule(PmsConsts.TokenModuleXmxx, typeof(View.XmxxView));
        }

        public static void RegisterModule(string token, Type type)
        {
            IPlatformModuleService svr = GetModuleSvr();
            // If the module service is not registered, registration is skipped without any error.
            svr?.RegisterModule(token, type);
        }

        public static ToolBarList LoadToolBarList()
        {
            // Read from the install folder; a missing Config\UI\ToolBar.xml throws during Start.
            string preFile = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, @"Config\UI\ToolBar.xml");
            return LoadToolBarList(preFile);
        }

        private static ToolBarList LoadToolBarList(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ToolBarList));

            using (FileStream fs = File.OpenRead(fileName))
            {
                XmlTextReader reader = new XmlTextReader(fs);
                // With no resolver, external references in the toolbar file are not fetched.
                reader.XmlResolver = null;

                return (ToolBarList)serializer.Deserialize(reader);
            }
        }


        /// <summary>
        /// Order matters: services are registered first, then modules, then window factories,
        /// because the platform looks them up while laying out windows.
        /// </summary>
        public void Start(IBundleContext context)
        {
            BundleContext = context;
            //注册Template service
            context.RegisterService<ITemplateService>(new Services.TemplateService(), null);
            //注册Menu action，MenuUpdator service
            context.RegisterService<IButtonCommand>(new ButtonCommandFrameForm(), null);
            context.RegisterService<IButtonCommandUpdate>(new ButtonCommandUpdateFrameForm(), null);
            //模块需要先注册，再窗口布局
            RegisterModule();
            // Window factories are keyed by name; "history" is the one MyPlatFrameWorkLisener asks
            // for.
            IMainPlatForm platFormsvr = PlatFormHelper.GetPlatFormSvr(context);
            platFormsvr.RegisterWorkBenchWindowFactory("main", "", CreateNewWorkBenchWindow);
            platFormsvr.RegisterWorkBenchWindowFactory("history", "", CreateHisWorkBenchWindow);
            platFormsvr.AddPlatFormWorkListener(new MyPlatFrameWorkLisener());



            ToolBarListAndCommands toolBarListAndCommands = new ToolBarListAndCommands();


            IButtonCommandUpdate svrFrameFormUpdatesvr = PlatFormHelper.GetButtonCommandUpdateSvr(BundleContext);
            IButtonCommand buttonCommon = PlatFormHelper.GetButtonCommandSvr(BundleContext);

            // Actions are built before GetAllAction and GetAllUpdateHandler are read, so the
            // toolbar receives the full set.
            ActionsBuilder.BuidAllActions();

            toolBarListAndCommands.ButtonUpdateHandlers = svrFrameFormUpdatesvr.GetAllUpdateHandler();
            toolBarListAndCommands.ToolBarList = LoadToolBarList();

            toolBarListAndCommands.ButtonActions = buttonCommon.GetAllAction();
            IWorkBench benchNow = PlatFormHelper.GetActiveWorkBench(context);
            if (benchNow != null)
            {
                Window win = benchNow as Window;
                // Status bar and toolbar are WPF objects and must be created on the window's
                // dispatcher thread. If the bench is not a Window, this step is skipped.
                win?.Dispatcher?.Invoke(new Action(() => //使用UI线程
                    {
                        benchNow.StatusBar = new PMSPlatFrameWork.ui.defaultview.DefaultStatusBar()
                        { Show = true, }; //显示状态栏
                        benchNow.CommandBar = new ToolBarCommandView { ButtonCommandActions = toolBarListAndCommands };
                    })
                );
            }
        }

        public void Stop(IBundleContext context)
        {
        }
        /// <summary>
        /// 获取按钮事件服务对象
        /// </summary>
        public static IButtonCommand GetButtonCommon(IBundleContext bundleContext)
        {
            IServiceReference reference = bundleContext.GetServiceReference<IButtonCommand>();
            return bundleContext.GetService<IButtonCommand>(reference);
        }


        /// <summary>
        /// 获取主窗口
        /// </summary>
        /// <returns></returns>
        public static Window GetMainWindow()
        {
            return PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleContext)) as Window;
        }
    }
}
