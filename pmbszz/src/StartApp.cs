using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Mvvm;
using log4net;
using PMSCommonApi.SoftLock;
using PMSFramework.Core;
using PMSFramework.Core.Root;
using PMSFramework.Service;
using PMSFramework.Utils;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.version;
using WPF.PMSUI.views;

namespace pmbszz {
    /// <summary>
    /// Entry point. Checks run in this order: single instance, connectivity, version file, optional
    /// version ban and update. Only then does the WPF application start behind the splash.
    /// </summary>
    internal static class StartApp {
        /// <summary>
        /// Win32 SW_SHOWMAXIMIZED command for ShowWindowAsync.
        /// </summary>
        private const int SwShowmaximized = 3;

        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IFramework Framework;
        public static Splashwindow Splash;
        public static Application MainApp;

        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Returns false when wininet reports no connection; the description flags are not used.
        /// </summary>
        [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// Set in Main before the application runs; App_Startup and the unhandled-exception handler
        /// read it.
        /// </summary>
        private static IVersion Ver { get; set; }

        [STAThread]
        private static void Main(string[] args) {
            // Runs first, so a second copy exits before any network or version work.
            Process runningInstance = GetRunningInstance();
            if (runningInstance != null) {
                BZMessageBoxEx.SysShowWarning("软件已经运行！");
                HandleRunningInstance(runningInstance);
                return;
            }

            int connectionDescription;
            // The reserved argument must be 0.
            if (!InternetGetConnectedState(out connectionDescription, 0)) {
                BZMessageBoxEx.SysShowWarning("软件未检测到联网，请联网后重启软件！！！");
                return;
            }

            string versionFile = AppHelper.AppDir + PmsConsts.FileVersion;
            Ver = new VersionImpl(versionFile);
            // Loaded is false when the file is missing or reading it threw.
            if (!Ver.Loaded) {
                BZMessageBoxEx.SysShowWarning("缺少配置文件：version.ini或数读取version失败，请重新安装软件！！");
                return;
            }
            AppHelper.AppVer = Ver;

            string checkVersion = ConfigurationManager.AppSettings["CheckVersion"];
            // The ban check runs only when the setting is exactly "1"; a missing key skips it.
            if ("1".Equals(checkVersion)) {
                if (!AutoForbidVersion.ContrastVersion(Ver.AreaName, Ver.AreaNo, Ver.VerNo, Ver.VerNo, Ver.AliasName, Ver.SoftName, "")) {
                    BZMessageBoxEx.SysShowWarning("当前版本:" + Ver.AreaName + "-" + Ver.AreaNo + "-" + Ver.VerNo + "已禁用！");
                    return;
                }
            }

            string autoUpdate = ConfigurationManager.AppSettings["AutoUpdate"];
            if (autoUpdate == "1") {
                // A true result from Updates ends startup here.
                if (AutoUpdater.AutoUpdateSvr.Updates(Ver, true)) {
                    return;
                }
            }

            Log.Debug("清理文件开始...");
            // clean.bat is started without waiting, so it may still be running while the
            // application starts.
            App_Clean();
            Log.Debug("清理文件结束...");
            Log.Debug("实例化应用程序开始...");
            MainApp = new Application();
            Log.Debug("实例化应用程序结束...");
            MainApp.Startup += new StartupEventHandler(MainApp_Startup);
            MainApp.Exit += new ExitEventHandler(MainApp_Exit);
            // Closing windows never ends the application by itself; the process runs until
            // Shutdown is called.
            MainApp.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            MainApp.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            // Blocks. Startup and every handler below run on this dispatcher thread.
            MainApp.Run();
        }

        private static void MainApp_Startup(object sender, StartupEventArgs e) {
            Log.Debug("闪屏窗口启动开始...");
            Splash = new Splashwindow();
            Log.Debug("闪屏窗口启动结束...");
            // Set before DoStart runs, so framework log lines appear on the splash.
            CustomAppender.Context = Splash;
            Splash.WorkEvent = new FrameWorkEvent(DoStart);
            Splash.ShowText("应用程序启动...");
            // Blocks until the worker closes the splash. DoStart kills the process on failure, so
            // Framework is assigned once execution passes this line.
            Splash.ShowDialog();

            IBundleContext context = Framework.GetBundleContext();
            // Runs before the platform is used; a failed check kills the process at once.
            CheckSoftLock(context);
            IServiceReference platformReference = context.GetServiceReference<IMainPlatForm>();
            IMainPlatForm platform = context.GetService<IMainPlatForm>(platformReference);

            Log.Debug("读取配置文件开始...");
            Ini config = new Ini(AppHelper.AppDir + "\\Config.ini");
            string tabControlHeader = config.ReadValue("TabControlHeader", "InterfaceParameters");
            // The tab header is shown only when the value is "1"; a missing or other value hides
            // it.
            if (!"1".Equals(tabControlHeader)) {
                IWorkBenchWindows workBenchWindows = platform.GetActiveWorkBench().GetWorkBenchWindws();
                if (workBenchWindows != null) {
                    workBenchWindows.ShowHeader = false;
                }
            }
            Log.Debug("读取配置文件结束...");

            platform.RegisterWorkBenchWindowFactory("defalut", "", new CreateNewWorkBenchWindow(DeafaultWorkBenchWindow));
            platform.NotifyFrameworkEvent(PlatFrameWorkLisenerEvent.FrameworkStarted);

            CustomMainWindow mainWindow = platform.GetActiveWorkBench() as CustomMainWindow;
            if (mainWindow != null) {
                mainWindow.Title = ConfigurationManager.AppSettings["Name"];
            }
            // Null when the active workbench is not a CustomMainWindow; then no closing hook is
            // added and nothing is shown.
            MainApp.MainWindow = mainWindow;
            if (MainApp.MainWindow != null) {
                MainApp.MainWindow.Closing += new CancelEventHandler(MainWindow_Closing);
            }
            mainWindow?.Show();
            App_Startup();
        }

        private static void MainWindow_Closing(object sender, CancelEventArgs e) {
            // Broadcasts a close notice to Messenger recipients. Cancel is never set here, so
            // closing goes on.
            Messenger.Default.Send(new SendCloseImfomation());
        }

        private static void CheckSoftLock(IBundleContext context) {
            IServiceReference reference = context.GetServiceReference<ISoftLockCheck>();
            ISoftLockCheck softLockCheck = context.GetService<ISoftLockCheck>(reference);
            // A missing service means no check; only an explicit false result kills the process.
            if (softLockCheck != null && !softLockCheck.Execute()) {
                Process.GetCurrentProcess().Kill();
            }
        }

        public static void HandleRunningInstance(Process instance) {
            // MainWindowHandle is IntPtr.Zero when the other copy has no main window.
            ShowWindowAsync(instance.MainWindowHandle, SwShowmaximized);
            SetForegroundWindow(instance.MainWindowHandle);
        }

        /// <summary>
        /// Matches on process name and full executable path, skipping its own Id, so another
        /// program with the same name does not count. Returns the first match, or null.
        /// </summary>
        private static Process GetRunningInstance() {
            Process current = Process.GetCurrentProcess();
            if (current.MainModule != null) {
                string fileName = current.MainModule.FileName;
                Process[] processes = Process.GetProcessesByName(current.ProcessName);
                foreach (Process process in processes) {
                    if (process.MainModule != null && process.MainModule.FileName == fileName) {
                        if (process.Id != current.Id) {
                            return process;
                        }
                    }
                }
            }
            return null;
        }

        private static void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            // Handled keeps the dispatcher running instead of ending the application.
            e.Handled = true;
            string ipAddress = AppHelper.GetClientInternetIpAddress2();
            string networkAdapter = AppHelper.GetNetwordAdapter();
            string hardBoard = AppHelper.GetHardBoard();
            string hardDiskId = AppHelper.GetHardDiskId();
            string systemOs = AppHelper.GetSystemOs();
            string message = e.Exception.Message;
            // The report is sent only when the version loaded. It carries the exception message
            // followed by the stack trace.
            if (Ver.Loaded && AutoForbidVersion.CollectionLog(Ver.AreaName, Ver.AreaNo, Ver.VerNo, Ver.VerNo, Ver.AliasName, Ver.SoftName, ipAddress, networkAdapter, hardBoard, hardDiskId, systemOs, message + e.Exception.StackTrace)) {
                Log.Info("日志收集成功！");
            }
            ErrorWrap.Log(Log, e.Exception, "");
            BZMessageBoxEx.Error("应用程序发生异常!", null);
        }

        private static void MainApp_Exit(object sender, ExitEventArgs e) {
            // Under explicit shutdown this runs only after Shutdown, not when the process is
            // killed.
            Framework.Stop();
        }

        /// <summary>
        /// Registered under the "defalut" key. Its parameters are ignored and each call returns a
        /// new window.
        /// </summary>
        public static IWorkBenchWindow DeafaultWorkBenchWindow(IWorkBench workBench, string aParameter, bool amdi) {
            return new DefalutWorkBenchWindow();
        }

        private static void DoStart() {
            try {
                // Culture is set only for this worker thread, where the framework is created; the
                // UI thread keeps its own.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                FrameworkFactory factory = new FrameworkFactory();
                Log.Debug("创建框架开始...");
                Framework = factory.CreateFramework();
                Log.Debug("创建框架结束...");
                IBundleContext context = Framework.GetBundleContext();
                Log.Debug("创建主窗体开始...");
                // WPF objects must be created on the dispatcher thread. Invoke blocks until both
                // services are registered, so they exist before Init.
                MainApp.Dispatcher?.Invoke(new Action(() => {
                    context.RegisterService<IMainPlatForm>(new DefalutMainFrameForm(context), null);
                    Log.Debug("创建主窗体结束...");
                    Log.Debug("创建平台模块服务开始...");
                    context.RegisterService<IPlatformModuleService>(new PlatformModuleService(), null);
                    Log.Debug("创建平台模块服务结束...");
                }));
                Framework.Init();
                Framework.Start();
            } catch (Exception ex) {
                ErrorWrap.Log(Log, ex, "");
                // Invoke waits until the error box is closed, then the process is killed; the Exit
                // handler does not run.
                MainApp.Dispatcher?.Invoke(new Action(() => {
                    BZMessageBoxEx.Error("启动程序失败!", null);
                }));
                Process.GetCurrentProcess().Kill();
            }
        }

        private static void App_Startup() {
            IMessenger messenger = Messenger.Default;
            DefaultStatusBarClass statusBar = new DefaultStatusBarClass();
            // For example AreaName "X", AreaNo "01" and VerNo "2.1" give "X.01-2.1".
            statusBar.Area = Ver.AreaName + "." + Ver.AreaNo + "-" + Ver.VerNo;
            statusBar.Qqcode = ConfigurationManager.AppSettings["QQCode"];
            statusBar.Tel = ConfigurationManager.AppSettings["Tel"];
            messenger.Send(statusBar);

            // Created if missing, then emptied on every start.
            if (!Directory.Exists(AppHelper.AppTemporaryDir)) {
                Directory.CreateDirectory(AppHelper.AppTemporaryDir);
            }
            AppHelper.ClearDir(AppHelper.AppTemporaryDir);

            new PMSActons.ViewModel.BarViewModel();
            // Zero opacity, near-zero size and no activation, then closed at once, so the user
            // never sees it.
            WizardView wizard = new WizardView(null, 0, 0);
            wizard.WindowStyle = WindowStyle.None;
            wizard.Width = 0.01;
            wizard.Height = 0.01;
            wizard.ShowActivated = false;
            wizard.Opacity = 0d;
            wizard.Show();
            wizard.Close();

            MainApp.MainWindow.Top = 0d;
            MainApp.MainWindow.Left = 0d;
            // Uses the primary screen's working area, which excludes the taskbar.
            MainApp.MainWindow.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            MainApp.MainWindow.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
        }

        private static void App_Clean() {
            string batchFile = AppHelper.AppDir + "clean.bat";
            if (!File.Exists(batchFile)) {
                return;
            }
            // A failed start is logged and startup continues.
            try {
                Process process = new Process();
                process.StartInfo.WorkingDirectory = AppHelper.AppDir;
                process.StartInfo.FileName = "clean.bat";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
            } catch (Exception ex) {
                ErrorWrap.Log(Log, ex, "");
            }
        }
    }
}
