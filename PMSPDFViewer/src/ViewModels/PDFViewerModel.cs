/*
 * View model behind the PDF viewer control. It turns toolbar actions into calls on a
 * PdfViewerImpl, which forwards them to the reader component that InitReader creates. A timer
 * polls that object every two seconds and publishes the result as CurrentPage text for binding.
 * The order of calls matters: InitReader creates the reader and restarts polling, and CloseReader
 * stops polling before releasing the reader. Most commands only work between those two calls,
 * because PdfViewerImpl dereferences its reader without a null check in most methods. The search
 * commands read FindTextStr, so the view must bind the search box to it before they run.
 */
using Microsoft.Win32;
using DevExpress.Mvvm;
using PMSCommonApi.PDF;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Timers;
namespace PMSPDFViewer.ViewModels
{
    /// <summary>
    /// PDF查看器模型
    /// </summary>
    public class PDFViewerModel : ViewModelBase
    {
        /// <summary>
        /// This is the single object that every command and the polling timer act on. It is
        /// supplied by the owning view and never replaced.
        /// </summary>
        private PdfViewerImpl _pdfViewer;
        private String _currentPage;
        /// <summary>
        /// This is the search text that the find, find-next and find-previous commands pass to the
        /// reader. It raises no change notification, so it is meant to be written from the view.
        /// </summary>
        public string FindTextStr { get; set; }
        /// <summary>
        /// Each instance has its own timer, started and stopped with its own reader.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// The timer starts at once in the constructor, so polling runs even before InitReader.
        /// Until then the reader is null, and GetCurPDFNum and CheckPageNum both return 0, which
        /// shows as "0/0".
        /// </summary>
        public PDFViewerModel(PdfViewerImpl viewer)
        {
            _pdfViewer = viewer;
            _timer = new System.Timers.Timer(10000);
            _timer.Elapsed += OnTimedEvent;
            // The Interval set here replaces the 10000 given to the constructor, so the timer
            // fires every 2000 ms.
            _timer.Interval = 2000;
            // AutoReset keeps the timer firing repeatedly rather than only once.
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        /// <summary>
        /// 定时刷新当前页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnTimedEvent(Object sender, ElapsedEventArgs e)
        {
            // This runs on a timer thread, not the UI thread. The property-change notification it
            // raises therefore comes from that thread.
            try
            {
                // The current number and the page count are joined with a slash. For example, 3
                // and 12 give "3/12".
                this.CurrentPage = String.Format("{0}/{1}", _pdfViewer.GetCurPDFNum(), _pdfViewer.CheckPageNum());
            }
            catch (Exception)
            {
                // Any exception thrown while querying the reader blanks the display instead of
                // stopping the timer.
                this.CurrentPage = "";
            }
        }
        public String CurrentPage
        {
            get { return _currentPage; }
            // The setter raises a change notification on every assignment, even when the text has
            // not changed, so bound controls refresh on every tick.
            set
            {
                _currentPage = value;
                this.RaisePropertiesChanged("CurrentPage");
            }
        }

        /// <summary>
        /// 打开命令
        /// </summary>
        public ICommand OpenCommand
        {
            get
            {
                // Every read of this property builds a new command object. The same pattern is
                // used by all command properties below.
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnOpenCommand);
            }
        }

        /// <summary>
        /// 显示层次条目。
        /// </summary>
        public ICommand ShowBookmarkCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnShowBookmarkCommand);
            }
        }

        private void OnShowBookmarkCommand(object obj)
        {
            _pdfViewer.ShowBookmark();
        }

        /// <summary>
        /// 另存为命令。
        /// </summary>
        public ICommand SaveAsCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnSaveAsCommand);
            }
        }

        private void OnSaveAsCommand(object obj)
        {
            _pdfViewer.SaveAs();
        }

        /// <summary>
        /// 打印命令
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnPrintCommand);
            }
        }

        private void OnPrintCommand(object obj)
        {
            _pdfViewer.Print();
        }

        /// <summary>
        /// 跳转到第一页命令
        /// </summary>
        public ICommand GotoFirstCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnGotoFirstCommand);
            }
        }

        private void OnGotoFirstCommand(object obj)
        {
            _pdfViewer.GotoFirst();
        }

        /// <summary>
        /// 跳转到上一页命令
        /// </summary>
        public ICommand GotoPrevCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnGotoPrevCommand);
            }
        }

        private void OnGotoPrevCommand(object obj)
        {
            _pdfViewer.GotoPrev();
        }

        /// <summary>
        /// 跳转到下一页命令
        /// </summary>
        public ICommand GotoNextCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnGotoNextCommand);
            }
        }

        private void OnGotoNextCommand(object obj)
        {
            _pdfViewer.GotoNext();
        }

        /// <summary>
        /// 跳转到最后一页命令
        /// </summary>
        public ICommand GotoLastCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnGotoLastCommand);
            }
        }

        private void OnGotoLastCommand(object obj)
        {
            _pdfViewer.GotoLast();
        }

        /// <summary>
        /// 适合页面命令
        /// </summary>
        public ICommand DisplayFitPageCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnDisplayFitPageCommand);
            }
        }

        private void OnDisplayFitPageCommand(object obj)
        {
            _pdfViewer.DisplayFitPage();
        }

        /// <summary>
        /// 自适应宽度命令
        /// </summary>
        public ICommand DisplayFitWidthCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnDisplayFitWidthCommand);
            }
        }

        private void OnDisplayFitWidthCommand(object obj)
        {
            _pdfViewer.DisplayFitWidth();
        }

        /// <summary>
        /// 左旋命令
        /// </summary>
        public ICommand LeftRotateCommand
        {
            get
            {
                // The left-rotate command is wired to a handler named OnRotateCommand. That
                // handler calls LeftRotate.
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnRotateCommand);
            }
        }

        private void OnRotateCommand(object obj)
        {
            _pdfViewer.LeftRotate();
        }

        /// <summary>
        /// 右旋命令
        /// </summary>
        public ICommand RightRotateCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnRightRotateCommand);
            }
        }

        private void OnRightRotateCommand(object obj)
        {
            _pdfViewer.RightRotate();
        }
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="filter">筛选器</param>
        /// <returns>文件名</returns>
        private string OpenDilog(string filter)
        {
            // Multiselect is on, but only FileName is read, so only one path is used even if
            // several files are picked.
            var dialog = new OpenFileDialog
            {
                Filter = filter,
                Multiselect = true
            };
            // Cancelling or closing the dialog yields an empty string. Callers treat that as "no
            // file chosen".
            return dialog.ShowDialog() == true ? dialog.FileName : "";
        }
        /// <summary>
        /// 打开PDF文件
        /// </summary>
        /// <param name="obj"></param>
        private void OnOpenCommand(object obj)
        {
            var filter = "pdf文件(*.pdf)|*.pdf";
            var openPath = OpenDilog(filter);
            // An empty path means the dialog was cancelled, so nothing is opened. PdfViewerImpl
            // also ignores paths that do not exist on disk.
            if (openPath.Equals(""))
            {            
            }
            else
                _pdfViewer.OpenPdfFile(openPath);
        }

        /// <summary>
        /// 放大命令
        /// </summary>
        public ICommand EnlargeCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnEnlargeCommand);
            }
        }

        private void OnEnlargeCommand(object obj)
        {
            _pdfViewer.Enlarge();
        }

        /// <summary>
        /// 缩小命令
        /// </summary>
        public ICommand NarrowCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnNarrowCommand);
            }
        }

        private void OnNarrowCommand(object obj)
        {
            _pdfViewer.Narrow();
        }

        /// <summary>
        /// 查找命令
        /// </summary>
        public ICommand FindTextCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnFindTextCommand);
            }
        }

        private void OnFindTextCommand(object obj)
        {
            // FindText and FindNextText both pass direction code 1 to the reader. Only
            // FindPrevText passes 2.
            _pdfViewer.FindText(this.FindTextStr);
        }

        /// <summary>
        /// 查找下一个匹配项命令
        /// </summary>
        public ICommand FindNextTextCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnFindNextTextCommand);
            }
        }

        private void OnFindNextTextCommand(object obj)
        {
            _pdfViewer.FindNextText(FindTextStr);
        }

        /// <summary>
        /// 查找上一个匹配项命令
        /// </summary>
        public ICommand FindPrevTextCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnFindPrevTextCommand);
            }
        }

        private void OnFindPrevTextCommand(object obj)
        {
            _pdfViewer.FindPrevText(FindTextStr);
        }

        public ICommand ElectronicSignCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnElectronicSignCommand);
            }
        }

        private void OnElectronicSignCommand(object obj)
        {
            // The server host and port used for signing come from AreaHost and AreaPort, which
            // InitReader sets. Their port is parsed as an integer at signing time.
            _pdfViewer.ElectronicSign();
        }

        public ICommand CloudsElectronicSignCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnCloudsElectronicSignCommand);
            }
        }

        private void OnCloudsElectronicSignCommand(object obj)
        {
            // This relies on cloud host, port and account details that are only set through
            // PdfViewerImpl.SetRemoteServer. This view model never calls it.
            _pdfViewer.CloudsElectronicSign();
        }

        public ICommand StraddleSignCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnStraddleSignCommand);
            }
        }

        private void OnStraddleSignCommand(object obj)
        {
            _pdfViewer.StraddleSign();
        }

        public ICommand HandWrittingSignCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnHandWrittingSignCommand);
            }
        }

        private void OnHandWrittingSignCommand(object obj)
        {
            _pdfViewer.HandWrittingSign();
        }

        public ICommand MultiPageSignCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnMultiPageSignCommand);
            }
        }

        private void OnMultiPageSignCommand(object obj)
        {
            _pdfViewer.MultiPageSign();
        }

        public ICommand KeyWordSignCommand
        {
            get
            {
                // The keyword-sign command is wired to a handler named OnKeyWordSigneCommand.
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnKeyWordSigneCommand);
            }
        }

        private void OnKeyWordSigneCommand(object obj)
        {
            _pdfViewer.KeyWordSign();
        }

        public ICommand BatchVerificationCommand
        {
            get
            {
                return DevExpress.Mvvm.Native.DelegateCommandFactory.Create<object>(OnBatchVerificationCommand);
            }
        }

        private void OnBatchVerificationCommand(object obj)
        {
            _pdfViewer.BatchVerification();
        }

        /// <summary>
        /// 初始化Pdf阅读器到WPF
        /// </summary>
        /// <returns></returns>
        public UserControl InitReader()
        {
            // Polling is re-enabled here because CloseReader turned it off. This lets the viewer
            // be reopened after it was closed.
            _timer.Enabled = true;
            // These fixed server settings overwrite any values passed earlier through
            // SetRemoteServer. They are applied before the reader is created.
            _pdfViewer.AreaHost = "tsign.tseal.cn";
            _pdfViewer.AreaPort = "80";
            // The returned control is what the hosting view places in its content area.
            return _pdfViewer.InitReader();
        }

        /// <summary>
        /// 关闭Pdf阅读器
        /// </summary>
        public void CloseReader()
        {
            // The timer is stopped first so that no tick queries a reader that is being closed.
            _timer.Enabled = false;
            _pdfViewer.CloseReader();
        }
    }
}
