using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WPF.PMSUI.WaitControl
{
    /// <summary>
    /// A modal wait dialog: a message, a progress bar and a progress text. The caller starts its
    /// work, then calls ShowDialog, which returns when the work calls Close. Every method may be
    /// called from any thread; the dialog lives on the owner's thread (or the application's).
    /// A Close that comes before ShowDialog makes ShowDialog return at once.
    /// </summary>
    public class LoadingPage
    {
        private readonly Dispatcher _dispatcher;

        private readonly Window _owner;

        private Window _window;

        private TextBlock _message;

        private ProgressBar _progress;

        private TextBlock _progressText;

        private volatile bool _closed;

        /// <param name="owner">The window the dialog is centred on; may be null.</param>
        /// <param name="showProgress">True: the bar shows the value set by SetProgress (0 to 100);
        /// false: the bar only runs.</param>
        public LoadingPage(Window owner, bool showProgress = true)
        {
            _owner = owner;
            _dispatcher = owner?.Dispatcher ?? Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            _dispatcher.Invoke(() => Create(showProgress));
        }

        private void Create(bool showProgress)
        {
            _message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
            _progress = new ProgressBar { Height = 16, Minimum = 0, Maximum = 100, IsIndeterminate = !showProgress };
            _progressText = new TextBlock { Margin = new Thickness(0, 4, 0, 0) };
            StackPanel panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(_message);
            panel.Children.Add(_progress);
            panel.Children.Add(_progressText);
            _window = new Window
            {
                Content = new Border { BorderBrush = System.Windows.Media.Brushes.Gray, BorderThickness = new Thickness(1), Child = panel },
                Width = 380,
                SizeToContent = SizeToContent.Height,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
        }

        /// <summary>
        /// Sets the bar to value (0 to 100) and the text under it.
        /// </summary>
        public void SetProgress(int value, string text)
        {
            Post(() =>
            {
                _progress.Value = value;
                _progressText.Text = text;
            });
        }

        public void SetProgress(int value)
        {
            Post(() => _progress.Value = value);
        }

        public void SetMessage(string message)
        {
            Post(() => _message.Text = message);
        }

        /// <summary>
        /// Shows the message and blocks until Close is called.
        /// </summary>
        public void ShowDialog(string message)
        {
            _dispatcher.Invoke(() =>
            {
                if (_closed)
                {
                    return;
                }
                _message.Text = message;
                if (_owner != null && _owner.IsVisible)
                {
                    _window.Owner = _owner;
                    _window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                _window.ShowDialog();
            });
        }

        /// <summary>
        /// Closes the dialog; ShowDialog returns. Later calls do nothing.
        /// </summary>
        public void Close()
        {
            _closed = true;
            Post(() =>
            {
                if (_window.IsVisible)
                {
                    _window.Close();
                }
            });
        }

        /// <summary>
        /// Runs the action on the dialog's thread without waiting, so a worker never blocks on a
        /// busy UI thread.
        /// </summary>
        private void Post(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }
    }
}
