/*
 * Adapter between the viewer's toolbar and a pluggable PDF reader module. InitReader asks the
 * platform module service to create the reader, keeps it as IPdfReader, and returns it as the
 * control to display. Every other method forwards to that reader, so InitReader must run first and
 * CloseReader last. Init records the files of a client context, and SetDisplayMode picks browse or
 * sign behaviour based on which reader implementation was loaded. Server and account settings are
 * stored here and pushed into the reader only when a signing action starts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PMSCommonApi.PDF;
using PMSPDFViewer.Views;
using PMSPlatFrameWork.ui;
using System.IO;
using PMSCommonApi;

namespace PMSPDFViewer.ViewModels
{

    public class PdfViewerImpl : IPdfViewer
    {
        private readonly PdfViewer _viewer;
        /// <summary>
        /// The reader is null before InitReader and after CloseReader. It is also null if the
        /// created module does not implement IPdfReader. Only GetCurPDFNum and CheckPageNum guard
        /// against null.
        /// </summary>
        private IPdfReader _pdfReader;
        private String _areaHost;
        private String _areaPort;
        private String _cloudHost;
        private String _cloudPort;
        private String _account;
        private String _password;

        /// <summary>
        /// 是否打开大纲。
        /// </summary>
        private bool _outline = false;

        /// <summary>
        /// 查找字符串。
        /// </summary>
        private string _findText;
        /// <summary>
        /// 是否是盖章模式。
        /// </summary>
        private bool _isSignMode;

        /// <summary>
        /// Set only by Init. GetFileTokenList needs Init to have run, or it dereferences null.
        /// </summary>
        private ClientPdfContext pdfContext;
        private string _fileName;

        public void CloseReader()
        {
            // The reader must exist. Calling this twice without an InitReader in between reaches a
            // null reference.
            _pdfReader.CloseFile();
            _pdfReader = null;
        }

        public string GetFileName()
        {
            return _fileName;
        }
        public void OpenPdfFile(string filename)
        {
            // A missing file is ignored without any message. Otherwise the file opens with an
            // empty second argument.
            if (File.Exists(filename))
                _pdfReader.OpenFile(filename, "");
        }

        /// <summary>
        /// 初始化Reader
        /// </summary>
        /// <returns></returns>
        public UserControl InitReader()
        {
            // The module token is passed in three argument positions, with a null first argument
            // and an empty last one.
            IModulePart modulePart = BundleActivator.GetModuleSvr().CreateModule(null,
                PdfReaderUtils.StrModuleTokenKingGrid,
                PdfReaderUtils.StrModuleTokenKingGrid,
                PdfReaderUtils.StrModuleTokenKingGrid, "");
            // The as-cast yields null, not an exception, when the module is not an IPdfReader. The
            // next two calls are therefore null-guarded.
            _pdfReader = modulePart as IPdfReader;
            // Each new reader starts with an empty file list, so Init can register the same file
            // names again.
            _pageNumdic.Clear();
            _pdfReader?.DisplayToolbar(0);
            _pdfReader?.ShowSign();
            return (UserControl)modulePart;
        }

        /// <summary>
        /// Maps each file name from Init to the value 1. Its keys stop the same name from being
        /// handed to the reader twice.
        /// </summary>
        private readonly Dictionary<String, int> _pageNumdic = new Dictionary<String, int>();
        internal PdfViewerImpl(PdfViewer viewer)
        {
            _viewer = viewer;
        }


        /// <summary>
        /// 获取pdfcontrol
        /// </summary>
        /// <returns>IPdfReader</returns>
        public IPdfReader GetPdfReader()
        {
            return _pdfReader;
        }

        public void Init(PMSCommonApi.PDF.ClientPdfContext pdfContext)
        {
            this.pdfContext = pdfContext;
            // For a context with files a, b, a, the first two are registered and the repeated a is
            // skipped. The reader's FileName ends at the last new name, b.
            for (int i = 0; i < this.pdfContext.FileCount; i++)
            {
                if (!_pageNumdic.ContainsKey(this.pdfContext.Files[i].FileName))
                {
                    _pdfReader.FileName = this.pdfContext.Files[i].FileName;
                    _pageNumdic.Add(this.pdfContext.Files[i].FileName, 1);
                }
            }
        }

        /// <summary>
        /// 隐藏层次条目。
        /// </summary>
        public void HideOutline()
        {
            _pdfReader.DisplayBookmark(0);
            _outline = false;
        }

        /// <summary>
        /// 查看层次条目。
        /// </summary>
        public void ViewOutline()
        {
            _pdfReader.DisplayBookmark(1);
            _outline = true;
        }

        /// <summary>
        /// 设置查找的文本。
        /// </summary>
        /// <param name="text">查找内容。</param>
        public void SetText(string text)
        {
            _findText = text;
            _viewer.eFindText.EditValue = text;
        }

        /// <summary>
        /// 显示印章按钮
        /// </summary>
        public void ShowSignButton()
        {
            _pdfReader.ShowSignButton();
        }

        /// <summary>
        /// 隐藏印章按钮
        /// </summary>
        public void HideSignButton()
        {
            _pdfReader.HideSignButton();
        }
        /// <summary>
        /// Shows or hides all seven signing toolbar buttons together.
        /// </summary>
        void SetButtonsVisible(Boolean value)
        {
            this._viewer.bElecSign.IsVisible = value;
            this._viewer.bStraddleSign.IsVisible = value;
            this._viewer.bHandWrittingSign.IsVisible = value;
            this._viewer.bMultiPageSign.IsVisible = value;
            this._viewer.bKeyWordSign.IsVisible = value;
            this._viewer.bBatchCertification.IsVisible = value;
            this._viewer.bCloundSign.IsVisible = value;
        }
        /// <summary>
        /// 设置浏览器打开状态。
        /// </summary>
        /// <param name="iType">0 --浏览模式 1--盖章模式</param>
        public void SetDisplayMode(int iType)
        {
            // The reader's ToString text decides which branch runs. Names other than the listed
            // ones fall to the final else.
            var pdfreader = _pdfReader.ToString();
            // The open button is disabled in both modes and for every reader kind.
            _viewer.bOpen.IsEnabled = false;
            // For these readers the sign buttons are always hidden, and the mode is passed to the
            // reader as EDIT for 1 or VIEW otherwise.
            if (pdfreader.ToString() == "ShareSun")
            {
                SetButtonsVisible(false);
                _pdfReader.SetBrowerType(iType == 1 ? PdfBrowerType.EDIT : PdfBrowerType.VIEW);
            }
            else if (pdfreader == "TianGu")
            {
                // Here the mode is shown only through button visibility. Mode 1 shows the sign
                // buttons and any other value hides them.
                this.SetButtonsVisible(iType == 1);
            }
            else if (pdfreader == "TianGu2.0")
            {
                SetButtonsVisible(false);
                _pdfReader.SetBrowerType(iType == 1 ? PdfBrowerType.EDIT : PdfBrowerType.VIEW);
            }
            else if (pdfreader == "HWPOST2.0")
            {
                SetButtonsVisible(false);
                _pdfReader.SetBrowerType(iType == 1 ? PdfBrowerType.EDIT : PdfBrowerType.VIEW);
            }
            else if (pdfreader == "KingGrid")
            {
                SetButtonsVisible(false);
                _pdfReader.SetBrowerType(iType == 1 ? PdfBrowerType.EDIT : PdfBrowerType.VIEW);
            }
            else
            {
                this.SetButtonsVisible(iType == 1);
            }

            // Any value other than 1 counts as browse mode.
            _isSignMode = iType == 1;
        }
        public PMSCommonApi.PDF.IPdfReader PdfReader
        {
            get { return _pdfReader; }
        }

        /// <summary>
        /// When set, this handler replaces the reader's own printing in Print.
        /// </summary>
        public NotifyEvent PrintEvent
        {
            get; set;
        }

        public string AreaHost
        {
            get
            {
                return this._areaHost;
            }
            set
            {
                this._areaHost = value;
            }
        }

        public string AreaPort
        {
            get
            {
                return this._areaPort;
            }
            set
            {
                this._areaPort = value;
            }
        }

        /// <summary>
        /// Returns tokens in the same order as the context's files, including duplicate file names
        /// that Init skipped.
        /// </summary>
        public List<String> GetFileTokenList()
        {
            var tokenList = new List<string>();
            for (int i = 0; i < pdfContext.FileCount; i++)
            {
                tokenList.Add(pdfContext.Files[i].Token);
            }

            return tokenList;
        }

        /// <summary>
        /// These values are only stored here. The reader receives them when ElectronicSign or
        /// CloudsElectronicSign runs.
        /// </summary>
        public void SetRemoteServer(string areaHost, string areaPort, string cloudHost, string cloudPort, string account, string password)
        {
            AreaHost = areaHost;
            AreaPort = areaPort;
            this._cloudHost = cloudHost;
            this._cloudPort = cloudPort;
            this._account = account;
            this._password = password;
        }
        public void OpenFile()
        {
            _pdfReader.OpenFileDialog();
        }

        public void ShowBookmark()
        {
            // The outline flag is flipped before it is passed to the reader. The first call after
            // InitReader therefore shows the directory, and the next one hides it. HideOutline and
            // ViewOutline set the same flag.
            _outline = !_outline;
            _pdfReader.ShowDirectory(_outline);
        }

        public void SaveAs()
        {
            _pdfReader.SaveAs();
        }

        public void Print()
        {
            if (PrintEvent != null)
            {
                PrintEvent(this);
            }
            else
            {
                _pdfReader.Print();
            }
        }

        public void GotoFirst()
        {
            _pdfReader.GotoFirst();
        }

        public void GotoPrev()
        {
            _pdfReader.GotoPrev();
        }

        public void GotoNext()
        {
            _pdfReader.GotoNext();
        }

        public void GotoLast()
        {
            _pdfReader.GotoLast();
        }

        public void DisplayFitPage()
        {
            _pdfReader.DisplayFitPage();
        }

        public void DisplayFitWidth()
        {
            _pdfReader.DisplayFitWidth();
        }

        public void LeftRotate()
        {
            _pdfReader.LeftRotate();
        }

        public void RightRotate()
        {
            _pdfReader.RightRotate();
        }

        public void Enlarge()
        {
            _pdfReader.Enlarge();
        }

        public void Narrow()
        {
            _pdfReader.Narrow();
        }

        public void FindText(string text)
        {
            _pdfReader.GotoText(text, 1);
        }

        public void FindNextText(string text)
        {
            _pdfReader.GotoText(text, 1);
        }

        public void FindPrevText(string text)
        {
            _pdfReader.GotoText(text, 2);
        }

        public void ElectronicSign()
        {
            // int.Parse throws if AreaPort is null or not a number. In that case the reader is not
            // asked to sign.
            _pdfReader.SetRemoteServer(AreaHost, int.Parse(AreaPort));
            _pdfReader.ElectronicSign();
        }


        public void CloudsElectronicSign()
        {
            // The cloud port is parsed the same way. The account must be set before the sign call,
            // so this order matters.
            _pdfReader.SetRemoteServer(_cloudHost, int.Parse(_cloudPort));
            _pdfReader.SetESignAccount(_account, _password);
            _pdfReader.CloudsElectronicSign();
        }

        public void StraddleSign()
        {
            _pdfReader.StraddleSign();
        }

        public void HandWrittingSign()
        {
            _pdfReader.HandWrittingSign();
        }

        public void MultiPageSign()
        {
            _pdfReader.MultiPageSign();
        }

        public void KeyWordSign()
        {
            _pdfReader.KeyWordSign();
        }

        public void BatchVerification()
        {
            _pdfReader.BatchVerification();
        }

        public int GetCurPDFNum()
        {
            // Returns 0 when there is no reader, so the view model's timer can poll before
            // InitReader without an exception.
            if (_pdfReader != null)
                return _pdfReader.GetCurPdfNum();
            else
                return 0;
        }
        public int CheckPageNum()
        {
            if (_pdfReader != null)
                return _pdfReader.CheckPageNum();
            else
                return 0;
        }
    }
}
