using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The main window (the platform's workbench): the command bar on top, the workbench windows
    /// as tabs, the status bar at the bottom. Once shown it tells the platform's listeners
    /// MainWindowOpened, then OPEN_HISTORY_PROJECT (the history window opens); on closing it tells
    /// them MainWindowClosing, and once closed it ends the application.
    /// </summary>
    public class CustomMainWindow : Window, IWorkBench, IWorkBenchWindows
    {
        private readonly IMainPlatForm _platform;

        private readonly ContentControl _commandBarHost = new ContentControl();

        private readonly ContentControl _statusBarHost = new ContentControl();

        private readonly TabControl _tabs = new TabControl();

        private ICommandBar _commandBar;

        private bool _showHeader = true;

        public CustomMainWindow(IMainPlatForm platform)
        {
            _platform = platform;
            DockPanel root = new DockPanel();
            DockPanel.SetDock(_commandBarHost, Dock.Top);
            DockPanel.SetDock(_statusBarHost, Dock.Bottom);
            root.Children.Add(_commandBarHost);
            root.Children.Add(_statusBarHost);
            root.Children.Add(_tabs);
            Content = root;

            // The update handlers look at the active window, so the buttons follow the tab.
            _tabs.SelectionChanged += (sender, e) =>
            {
                if (e.OriginalSource == _tabs)
                {
                    _commandBar?.UpdateStatus();
                }
            };
            Loaded += (sender, e) =>
            {
                _platform.NotifyFrameworkEvent(PlatFrameWorkLisenerEvent.MainWindowOpened);
                _platform.NotifyFrameworkEvent(PlatFrameWorkLisenerEvent.OPEN_HISTORY_PROJECT);
            };
        }

        public object StatusBar
        {
            get { return _statusBarHost.Content; }
            set { _statusBarHost.Content = value; }
        }

        public ICommandBar CommandBar
        {
            get { return _commandBar; }
            set
            {
                _commandBar = value;
                _commandBarHost.Content = value;
            }
        }

        /// <summary>
        /// Whether the tab headers are shown; a hidden header still shows its window when selected.
        /// </summary>
        public bool ShowHeader
        {
            get { return _showHeader; }
            set
            {
                _showHeader = value;
                foreach (TabItem tab in _tabs.Items)
                {
                    tab.Visibility = HeaderVisibility;
                }
            }
        }

        private Visibility HeaderVisibility
        {
            get { return _showHeader ? Visibility.Visible : Visibility.Collapsed; }
        }

        public IWorkBenchWindows GetWorkBenchWindws()
        {
            return this;
        }

        public int GetWorkBenchWindowCount()
        {
            return _tabs.Items.Count;
        }

        public IWorkBenchWindow GetWorkBenchWindow(int index)
        {
            return ((TabItem)_tabs.Items[index]).Content as IWorkBenchWindow;
        }

        /// <summary>
        /// The window of the selected tab; null when there is none.
        /// </summary>
        public IWorkBenchWindow GetActiveWorkBenchWindow()
        {
            return (_tabs.SelectedItem as TabItem)?.Content as IWorkBenchWindow;
        }

        /// <summary>
        /// Adds the window as a new tab with the caption as header, unless it is on a tab already
        /// (a factory may hand out the same window again).
        /// </summary>
        internal void AddWorkBenchWindow(IWorkBenchWindow window, string caption)
        {
            if (FindTab(window) != null)
            {
                return;
            }
            _tabs.Items.Add(new TabItem { Header = caption, Content = window, Visibility = HeaderVisibility });
        }

        /// <summary>
        /// Removes the window's tab; the window may be added again later.
        /// </summary>
        internal void RemoveWorkBenchWindow(IWorkBenchWindow window)
        {
            TabItem tab = FindTab(window);
            if (tab != null)
            {
                _tabs.Items.Remove(tab);
                tab.Content = null;
                // The TabControl reselects only visible headers; with hidden headers the last tab
                // left (the history window) is selected here.
                if (_tabs.SelectedIndex < 0 && _tabs.Items.Count > 0)
                {
                    _tabs.SelectedIndex = _tabs.Items.Count - 1;
                }
            }
        }

        private TabItem FindTab(IWorkBenchWindow window)
        {
            foreach (TabItem tab in _tabs.Items)
            {
                if (tab.Content == window)
                {
                    return tab;
                }
            }
            return null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel)
            {
                _platform.NotifyFrameworkEvent(PlatFrameWorkLisenerEvent.MainWindowClosing);
            }
        }

        /// <summary>
        /// The program shuts down explicitly only: closing the main window ends it.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Application.Current?.Shutdown();
        }
    }
}
