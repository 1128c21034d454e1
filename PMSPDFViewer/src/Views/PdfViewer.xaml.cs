/*
 * WPF control that the platform creates for the PDF viewer module. Its constructor wires a
 * PdfViewerImpl to this control and a PDFViewerModel as the data context. The platform then drives
 * its lifecycle: ActiveView builds the reader and shows it, and DeActiveView closes it. The file,
 * save, print, sign-count and signing members forward through the same PdfViewerImpl, so they need
 * an active view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PMSPDFViewer.ViewModels;
using PMSCommonApi.PDF;
using PMSPlatFrameWork.ui.defaultview;
using PMSCommonApi.System;

namespace PMSPDFViewer.Views
{
    /// <summary>
    /// PdfViewer用户控件对象。
    /// </summary>
    internal partial class PdfViewer : ModulePart, IPmsUserControl, IModuleViewer, IPdfFile
    {
        private PdfViewerImpl viewer;
        /// <summary>
        /// 构造函数。
        /// </summary>
        public PdfViewer()
        {
            InitializeComponent();
            // The impl gets this control so it can reach the named toolbar buttons and the search
            // box.
            viewer = new PdfViewerImpl(this);
            this.DataContext = new PDFViewerModel(viewer);
            this.toolboxPanel.Visibility = Visibility.Collapsed;
            this.fileToolBar.Visibility = Visibility.Collapsed;
        }

        #region IPmsUserControl 成员

        /// <summary>
        /// 激活视图。
        /// </summary>
        /// <returns>bool</returns>
        public bool ActiveView()
        {
            try
            {
                PDFViewerModel vm = DataContext as PDFViewerModel;
                // If the data context is not a PDFViewerModel, the content becomes null but the
                // method still reports success.
                this.mainContent.Content = vm?.InitReader();
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false rather than thrown to the platform.
                BundleActivator.Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 反激活视图。
        /// </summary>
        /// <returns>bool</returns>
        public bool DeActiveView()
        {
            PDFViewerModel viewModel = DataContext as PDFViewerModel;
            viewModel?.CloseReader();
            return true;
        }

        #endregion
        #region IModuleViewer 接口实现
        /// <summary>
        /// PDF文件名。[读取，设置]
        /// </summary>
        public string FileName
        {
            set
            {
                _fileName = value;
                // Setting the name opens the file right away, so the reader must already exist
                // from ActiveView.
                viewer.OpenPdfFile(_fileName);
            }

            get
            {
                return _fileName;
            }
        }
        private string _fileName;

        public void Save()
        {
            viewer.PdfReader.Save();
        }

        public int GetSignCount()
        {
            // Asks the reader for a sign count using the current FileName and two fixed "0"
            // arguments.
            return viewer.PdfReader.GetSignCountForPage(FileName, "0", "0");
        }

        /// <summary>
        /// 调用打印接口
        /// </summary>
        public void Print()
        {
            viewer.Print();
        }

        public int AddSignatureFromKeyPosition(short nPage, short nXpos, short nYpos, short nSignatureIndex, String usbkeyPassword)
        {
            return viewer.PdfReader.AddSignatureFromKeyPosition(nPage, nXpos, nYpos, nSignatureIndex, usbkeyPassword);
        }

        public void ShowSignButton()
        {
            viewer.ShowSignButton();
        }

        public void HideSignButton()
        {
            viewer.HideSignButton();
        }
        #endregion

        #region 视图属性
        public String Token { get; set; }

        public String Label { get; set; }

        public String Ref { get; set; }

        public String Desc { get; set; }
        #endregion
    }
}
