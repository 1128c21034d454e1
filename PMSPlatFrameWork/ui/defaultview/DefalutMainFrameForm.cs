using System.Collections.Generic;
using PMSFramework.Core;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The platform (IMainPlatForm): one main window (CustomMainWindow) as the workbench, the
    /// workbench window factories by token, and the listeners of the platform's events. Create it
    /// on the UI thread: it creates the main window.
    /// </summary>
    public class DefalutMainFrameForm : IMainPlatForm
    {
        private class WindowFactory
        {
            public string Caption;
            public CreateNewWorkBenchWindow Create;
        }

        private readonly Dictionary<string, WindowFactory> _factories = new Dictionary<string, WindowFactory>();

        private readonly List<PlatFrameWorkLisener> _listeners = new List<PlatFrameWorkLisener>();

        private readonly CustomMainWindow _mainWindow;

        /// <summary>
        /// The bundles hand their toolbar and status bar to the workbench themselves
        /// (IWorkBench.CommandBar, StatusBar); the platform reads nothing from the context.
        /// </summary>
        public DefalutMainFrameForm(IBundleContext context)
        {
            _mainWindow = new CustomMainWindow(this);
        }

        public IWorkBench GetActiveWorkBench()
        {
            return _mainWindow;
        }

        /// <summary>
        /// A second registration under the same token replaces the first.
        /// </summary>
        public void RegisterWorkBenchWindowFactory(string token, string caption, CreateNewWorkBenchWindow factory)
        {
            lock (_factories)
            {
                _factories[token] = new WindowFactory { Caption = caption, Create = factory };
            }
        }

        /// <summary>
        /// Makes a window with the factory registered under token, sets its ViewToken to token
        /// and adds it as a tab of the workbench (the main window when workBench is no
        /// CustomMainWindow). Null when no factory is registered under token or it made none.
        /// </summary>
        public IWorkBenchWindow CreateWorkBenchWindow(IWorkBench workBench, string token, string aParameter)
        {
            WindowFactory factory;
            lock (_factories)
            {
                if (token == null || !_factories.TryGetValue(token, out factory))
                {
                    return null;
                }
            }
            CustomMainWindow bench = workBench as CustomMainWindow ?? _mainWindow;
            IWorkBenchWindow window = factory.Create(bench, aParameter, true);
            if (window == null)
            {
                return null;
            }
            if (window is IEasyViewPart part)
            {
                part.ViewToken = token;
            }
            bench.AddWorkBenchWindow(window, factory.Caption);
            return window;
        }

        public void DestroyWorkBenchWindow(IWorkBenchWindow window)
        {
            _mainWindow.RemoveWorkBenchWindow(window);
        }

        public void AddPlatFormWorkListener(PlatFrameWorkLisener listener)
        {
            lock (_listeners)
            {
                _listeners.Add(listener);
            }
        }

        /// <summary>
        /// Tells every listener, in the order they were added.
        /// </summary>
        public void NotifyFrameworkEvent(PlatFrameWorkLisenerEvent platFrameWorkLisenerEvent)
        {
            PlatFrameWorkLisener[] listeners;
            lock (_listeners)
            {
                listeners = _listeners.ToArray();
            }
            foreach (PlatFrameWorkLisener listener in listeners)
            {
                listener.Notifyed(platFrameWorkLisenerEvent);
            }
        }
    }
}
