using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;

namespace PMSFramework.Core.Root
{
    /// <summary>
    /// A bundle is an assembly in the program's folder that holds a public, non-abstract class
    /// implementing IBundleActivator. Init finds and creates the activators (in file name order),
    /// Start starts them in that order, Stop stops them in reverse order and drops every service.
    /// </summary>
    internal class Framework : IFramework
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly BundleContext _context = new BundleContext();

        private readonly List<IBundleActivator> _activators = new List<IBundleActivator>();

        private readonly List<IBundleActivator> _started = new List<IBundleActivator>();

        public IBundleContext GetBundleContext()
        {
            return _context;
        }

        public void Init()
        {
            _activators.Clear();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(dir, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly = LoadAssembly(file);
                if (assembly == null)
                {
                    continue;
                }
                foreach (Type type in GetLoadableTypes(assembly))
                {
                    if (type.IsClass && type.IsPublic && !type.IsAbstract && typeof(IBundleActivator).IsAssignableFrom(type))
                    {
                        Log.Info("加载Bundle：" + type.FullName);
                        _activators.Add((IBundleActivator)Activator.CreateInstance(type));
                    }
                }
            }
        }

        public void Start()
        {
            foreach (IBundleActivator activator in _activators)
            {
                if (_started.Contains(activator))
                {
                    continue;
                }
                Log.Info("启动Bundle：" + activator.GetType().FullName);
                activator.Start(_context);
                _started.Add(activator);
            }
        }

        public void Stop()
        {
            for (int i = _started.Count - 1; i >= 0; i--)
            {
                IBundleActivator activator = _started[i];
                try
                {
                    Log.Info("停止Bundle：" + activator.GetType().FullName);
                    activator.Stop(_context);
                }
                catch (Exception ex)
                {
                    Log.Error("停止Bundle失败：" + activator.GetType().FullName, ex);
                }
            }
            _started.Clear();
            _context.Clear();
        }

        /// <summary>
        /// Loads a .NET assembly into the program's load context; null for a file that is not one
        /// or cannot be loaded.
        /// </summary>
        private static Assembly LoadAssembly(string file)
        {
            try
            {
                return Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            catch (Exception ex)
            {
                Log.Debug("跳过文件：" + file + "，" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The assembly's types; when some cannot be loaded (a missing dependency), the others.
        /// </summary>
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
            catch (Exception ex)
            {
                Log.Debug("跳过程序集：" + assembly.FullName + "，" + ex.Message);
                return Enumerable.Empty<Type>();
            }
        }
    }
}
