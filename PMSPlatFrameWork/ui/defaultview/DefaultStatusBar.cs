using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The main window's status bar. It shows the DefaultStatusBarClass messages sent through
    /// Messenger.Default: each value that a message sets replaces the shown one, the others stay;
    /// a value never set (or empty) is not shown.
    /// </summary>
    public class DefaultStatusBar : StatusBar
    {
        private readonly StatusBarItem _area = CreateItem();

        private readonly StatusBarItem _qqcode = CreateItem();

        private readonly StatusBarItem _tel = CreateItem();

        private readonly StatusBarItem _evaluationMethod = CreateItem();

        public DefaultStatusBar()
        {
            Items.Add(_area);
            Items.Add(_qqcode);
            Items.Add(_tel);
            Items.Add(_evaluationMethod);
            Messenger.Default.Register<DefaultStatusBarClass>(this, OnStatus);
        }

        /// <summary>
        /// Whether the status bar is shown.
        /// </summary>
        public bool Show
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        private static StatusBarItem CreateItem()
        {
            return new StatusBarItem { Visibility = Visibility.Collapsed, Margin = new Thickness(0, 0, 16, 0) };
        }

        /// <summary>
        /// Messages may come from any thread; the items change on the status bar's thread.
        /// </summary>
        private void OnStatus(DefaultStatusBarClass status)
        {
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                SetItem(_area, "版本：", status.Area);
                SetItem(_qqcode, "QQ：", status.Qqcode);
                SetItem(_tel, "电话：", status.Tel);
                SetItem(_evaluationMethod, "评标办法：", status.EvaluationMethod);
            }));
        }

        private static void SetItem(StatusBarItem item, string label, string value)
        {
            if (value == null)
            {
                return;
            }
            item.Content = label + value;
            item.Visibility = value.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
