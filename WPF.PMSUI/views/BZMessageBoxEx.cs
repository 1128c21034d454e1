using System.Windows;

namespace WPF.PMSUI.views
{
    /// <summary>
    /// The program's message boxes. An owner window may belong to another thread than the caller:
    /// the box is then shown on the owner's thread. A null owner gives a box without owner.
    /// </summary>
    public static class BZMessageBoxEx
    {
        /// <summary>
        /// A warning shown before any window exists (start checks).
        /// </summary>
        public static void SysShowWarning(string message)
        {
            Show(message, "警告", MessageBoxButton.OK, MessageBoxImage.Warning, null);
        }

        public static void Error(string message, Window owner = null)
        {
            Show(message, "错误", MessageBoxButton.OK, MessageBoxImage.Error, owner);
        }

        public static void Info(string message, Window owner = null)
        {
            Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Information, owner);
        }

        /// <summary>
        /// True when the user answers 是.
        /// </summary>
        public static bool Question(string message, Window owner = null)
        {
            return Show(message, "询问", MessageBoxButton.YesNo, MessageBoxImage.Question, owner) == MessageBoxResult.Yes;
        }

        private static MessageBoxResult Show(string message, string caption, MessageBoxButton button, MessageBoxImage image, Window owner)
        {
            if (owner == null)
            {
                return MessageBox.Show(message, caption, button, image);
            }
            return owner.Dispatcher.Invoke(() => MessageBox.Show(owner, message, caption, button, image));
        }
    }
}
