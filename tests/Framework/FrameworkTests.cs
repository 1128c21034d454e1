using System;
using System.IO;
using System.Reflection;
using PMSFramework.Core;
using PMSFramework.Core.Root;
using PMSFramework.Service;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The framework that FrameworkFactory makes, in a program folder of its own: a temp folder
    /// holding the framework, the bundles 008 and 011, the CA key stand-in and this assembly
    /// (ProbeActivator), run in an AppDomain whose base is that folder. The libraries they use
    /// load from the test's folder: under Mono a WPF library cannot even be scanned.
    /// </summary>
    public class FrameworkTests
    {
        private static readonly string[] Files =
        {
            "PMSFramework.dll", "log4net.dll", "PMSZBService.dll", "PMSTBService.dll", "CaKey.dll", "Tests.dll"
        };

        [Fact]
        public void The_framework_starts_the_bundles_in_its_folder_and_serves_their_services_until_unregistered_or_stopped()
        {
            using (var dir = new TempDir())
            {
                var bin = AppDomain.CurrentDomain.BaseDirectory;
                foreach (var name in Files)
                {
                    File.Copy(Path.Combine(bin, name), dir.File(name));
                }
                var domain = AppDomain.CreateDomain("bundles", null, new AppDomainSetup { ApplicationBase = dir.Path });
                try
                {
                    domain.SetData("bin", bin);
                    domain.DoCallBack(RunFramework);
                    Assert.Equal(
                        "zb=PMSZBService.DataContextService tb=PMSTBService.DataContextService ca=CaKey.CaServiceFactory "
                        + "byType=True byName=True nameAfterUnregister=False typeAfterUnregister=False zbAfterStop=False",
                        domain.GetData("result"));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        /// <summary>
        /// Runs in the bundle folder's AppDomain; leaves what it saw in the domain's data.
        /// </summary>
        private static void RunFramework()
        {
            var bin = (string)AppDomain.CurrentDomain.GetData("bin");
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var file = Path.Combine(bin, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            AppDomain.CurrentDomain.SetData("result", StartAndStop());
        }

        private static string StartAndStop()
        {
            var framework = new FrameworkFactory().CreateFramework();
            framework.Init();
            framework.Start();
            var context = framework.GetBundleContext();
            var result = "zb=" + Name(Get<IZbDataContextBuilder>(context))
                + " tb=" + Name(Get<ITbDataContextBuilder>(context))
                + " ca=" + Name(Get<ICaServiceFactory>(context))
                + " byType=" + (Get<ProbeActivator>(context) != null)
                + " byName=" + (context.GetService<ProbeActivator>(context.GetServiceReference(ProbeActivator.Name)) != null);
            ProbeActivator.ByName.Unregister();
            ProbeActivator.ByType.Unregister();
            result += " nameAfterUnregister=" + (context.GetServiceReference(ProbeActivator.Name) != null)
                + " typeAfterUnregister=" + (context.GetServiceReference<ProbeActivator>() != null);
            framework.Stop();
            return result + " zbAfterStop=" + (context.GetServiceReference<IZbDataContextBuilder>() != null);
        }

        private static T Get<T>(IBundleContext context)
        {
            return context.GetService<T>(context.GetServiceReference<T>());
        }

        private static string Name(object service)
        {
            return service?.GetType().FullName;
        }
    }

    /// <summary>
    /// A bundle of this assembly: registers itself by type and by name.
    /// </summary>
    public class ProbeActivator : IBundleActivator
    {
        public const string Name = "probe";

        public static IServiceRegistration ByType;

        public static IServiceRegistration ByName;

        public void Start(IBundleContext context)
        {
            ByType = context.RegisterService<ProbeActivator>(this, null);
            ByName = context.RegisterService(Name, this);
        }

        public void Stop(IBundleContext context)
        {
        }
    }
}
