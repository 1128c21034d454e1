/*
 * Launches a local helper process that serves an HTML PDF viewer, then publishes PDF services and
 * a viewer module to the host framework. On start, any running iWebNet2 is killed and a random
 * port is checked against active TCP listeners; only if it is free is the viewer URL stored in
 * H5PdfView and the helper launched and waited for. The context saved by Start is read by
 * GetModuleSvr, so module registration must follow it. Stop unregisters both services, kills the
 * helper and shuts CefSharp down.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using PDFReader.RENVARA.Properties;
using PMSCommonApi.PDF;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;

namespace PDFReader.RENVARA
{
    public class BundleActivator : IBundleActivator
    {
        /// <summary>
        /// Shared logger; PdfViewerModule and SignatureContext also write through this field.
        /// </summary>
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IServiceRegistration _serviceRegistration;
        private IServiceRegistration _serviceRegistration2;
        /// <summary>
        /// Read by PdfViewerModule when it builds its browser; assigned only when the chosen port
        /// was free.
        /// </summary>
        public static string H5PdfView { get; private set; }

        private static void LoadIWebNet2()
        {
            // A leftover helper is killed first because StartNetWeb waits for any process with
            // this name, and a stale one would end that wait early.
            var processes = Process.GetProcesses();
            var runningHelper = processes.FirstOrDefault(a => a.ProcessName.Equals("iWebNet2"));
            if (runningHelper != null)
                runningHelper.Kill();

            var random = new System.Random();
            var port = random.Next(30000, 40000);
            // One attempt only: if the port is taken, an error is logged and no helper starts.
            if (!CheckProtIsActive(port))
            {
                H5PdfView = $"http://localhost:{port}/generic/web/viewer.html";
                Log.Info("控件的注册地址为" + H5PdfView);
                string[] arge = {$"PDFType=29://CAType=107://port={port}"};
                StartNetWeb(arge);
            }
            else
            {
                Log.Error("PDF控件注册失败！");
            }
        }

        private static void StartNetWeb(string[] args)
        {
            Log.Info("开始注册PDF控件");
            //控件路径
            var path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "iWebNet2.exe");
            Log.Info("注册的控件地址:" + path);
            var startNetWeb = new Process()
            {
                StartInfo =
                {
                    WindowStyle = ProcessWindowStyle.Hidden, //隐藏窗口程序
                    //设置外部程序名  
                    FileName = path,
                    //设置外部程序的启动参数（命令行参数）  
                    Arguments = args[0],
                    //设置 UseShellExecute 为 false，就可以进行重定向了  
                    //重定向标准输出  
                    RedirectStandardOutput = false,
                    //重定向错误输出  
                    RedirectStandardError = false,
                    //设置 CreateNoWindow 为 true 则不会创建窗口  
                    CreateNoWindow = true,
                    UseShellExecute = false
                }
            };
            startNetWeb.Start();
            Log.Info("启动控件进程");
            Process helperProcess = null;
            // Unbounded wait: it ends once any process named iWebNet2 is listed, not once its port
            // accepts connections.
            while (helperProcess == null)
            {
                //等待控件启动
                System.Threading.Thread.Sleep(1000);
                Process[] processes = Process.GetProcesses();
                helperProcess = processes.FirstOrDefault(a => a.ProcessName.Equals("iWebNet2"));
            }

            Log.Info("启动控件进程完成");
        }

        /// <summary>
        /// True when any active TCP listener on this machine uses the port; UDP and non-listening
        /// connections are ignored.
        /// </summary>
        private static bool CheckProtIsActive(int port)
        {
            bool isActive = false;
            var ipGlobalProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();//获取本地计算机上的网络连接和通信统计数据的信息
            var ipsTcpEndPoints = ipGlobalProperties.GetActiveTcpListeners(); //返回本地计算机上的 Internet 协议版本 4 (IPv4) 终结点信息

            for (int i = 0; i < ipsTcpEndPoints.Length; i++)
            {
                if (ipsTcpEndPoints[i].Port.Equals(port))
                {
                    isActive = true;
                    break;
                }
            }
            return isActive; // 返回 

        }

        /// <summary>
        /// The helper starts before the context is stored, and the context must be stored before
        /// RegisterModule, which reads it through GetModuleSvr.
        /// </summary>
        public void Start(IBundleContext context)
        {
            LoadIWebNet2();
            BundleContext = context;

            //PDFContext模块提供PDF上下文信息
            _serviceRegistration = context.RegisterService<IPdfContextFactory>(new PdfContextFactory(), null);

            //省各专办的CAReader
            _serviceRegistration2 = context.RegisterService("iPassCAHR", new PdfContextFactory());
            RegisterModule();

        }

        public static void RegisterModule()
        {
            RegisterModule("iPassCAHR", typeof(PdfViewerModule));
        }

        public static void RegisterModule(string token, System.Type type)
        {
            var svr = GetModuleSvr();
            // Skipped silently when no module service is found.
            svr?.RegisterModule(token, type);
        }

        /// <summary>
        /// 获取模块注册服务
        /// </summary>
        /// <returns></returns>
        public static IPlatformModuleService GetModuleSvr()
        {
            var reference = BundleContext.GetServiceReference<IPlatformModuleService>();
            return BundleContext.GetService<IPlatformModuleService>(reference);
        }

        private static void CloseIWebNet2()
        {
            var processes = Process.GetProcesses();
            var runningHelper = processes.FirstOrDefault(a => a.ProcessName.Equals("iWebNet2"));
            runningHelper?.Kill();
            CefSharp.Cef.Shutdown();
        }

        public void Stop(IBundleContext context)
        {
            _serviceRegistration.Unregister();
            _serviceRegistration2.Unregister();
            CloseIWebNet2();
        }

        public static IBundleContext BundleContext;
    }
}
