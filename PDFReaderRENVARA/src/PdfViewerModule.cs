/*
 * Shows PDFs in a CefSharp browser pointed at the helper's viewer URL and drives the viewer
 * through a document-show API object. The constructor builds the browser; the viewer later reports
 * readiness through QzEvent.init, which sets the shared BrowserInitialized flag that OpenFile
 * waits on. If that takes over ten seconds the user is asked to retry, though the pending open
 * still completes once the flag is set. After a signature is applied or removed, QzEvent updates
 * the opened file and records 1 or 0 for it in a PdfSignXml.xml beside it. Many IPdfReader members
 * are empty or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using EpQzDocShowAPI;
using Microsoft.Win32;
using PMSCommonApi.PDF;
using PMSPlatFrameWork.ui.defaultview;
using WPF.PMSUI.views;
using System.Threading.Tasks;
using AxZJGGZYPDFSignatureLib;
using Path = System.IO.Path;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.tb;

namespace PDFReader.RENVARA
{
    /// <summary>
    /// pdfreader.tg.xaml 的交互逻辑
    /// </summary>
    internal partial class PdfViewerModule : ModulePart, IPdfReader
    {

        /// <summary>
        /// Created in InitBrowser; stays null if browser creation throws first.
        /// </summary>
        private EpQzDocShowAPI.EpQzDocShowAPI _qzApi;

        private const int InitializeTimeOut = 10000;

        /// <summary>
        /// Static, so shared by every instance: each constructor resets it to false, making all
        /// viewers wait again until some viewer's init fires.
        /// </summary>
        internal static bool BrowserInitialized;

        /// <summary>
        /// Set after a successful open and checked by CloseFile; only the constructor sets it back
        /// to false.
        /// </summary>
        internal bool _opened;

        //浏览器工具按钮是否显示
        private static bool PdfViewMode { get; set; }

        //控件的key
        private static readonly System.String LicenseKey = "<PDF_CONTROL_LICENSE_KEY>";

        #region IPdfReader 接口实现

        public string FilePath { get; set; }

        /// <summary>
        /// A missing file only logs a warning and leaves FilePath and _opened unchanged. FilePath
        /// is set before opening because the signing callbacks in QzEvent read it.
        /// </summary>
        private async Task InnerOpenFile(string aFileName)
        {
            await WaitInitialized();
            if (!File.Exists(aFileName))
            {
                BundleActivator.Log.Warn("PDF文件不存在！");
                return;
            }

            FilePath = aFileName;
            _qzApi.openFile(aFileName);
            _opened = true;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public PdfViewerModule()
        {
            InitializeComponent();

            FilePath = string.Empty;
            BrowserInitialized = false;
            _opened = false;

            // Must follow InitializeComponent, since InitBrowser places the browser into
            // WebBrowserHost.
            InitBrowser();

        }
        /// <summary>
        /// 等待浏览器初始化完成
        /// </summary>
        /// <returns></returns>
        private async Task WaitInitialized()
        {
            // Polls once a second with no limit; OpenFile bounds the visible wait by racing this
            // against TimeOut.
            while (!BrowserInitialized)
            {
                await Task.Delay(1000);
            }
        }

        private async Task TimeOut()
        {
            await Task.Delay(InitializeTimeOut);
            // The message appears only if the browser is still not ready after InitializeTimeOut
            // milliseconds; the open itself is not cancelled.
            if (BrowserInitialized)
            {
                return;
            }
            BZMessageBoxEx.Info("PDF浏览器加载中，请稍后再试！");
        }

        /// <summary>
        /// 浏览器初始化
        /// </summary>
        private void InitBrowser()
        {
            try
            {
                var chromocx = new CefSharp.WinForms.ChromiumWebBrowser(BundleActivator.H5PdfView);
                WebBrowserHost.Child = chromocx;

                _qzApi = new EpQzDocShowAPI.EpQzDocShowAPI();

                // Two QzEvent objects are created, one passed directly and one inside JsEvent,
                // both bound to this module and API; the 29 and 107 arguments match the PDFType
                // and CAType values passed to the helper in BundleActivator.
                _qzApi.getInstance(chromocx, new QzEvent(_qzApi, this), "",
                    new JsEvent(chromocx, new QzEvent(_qzApi, this), "", "", LicenseKey, "29", "107", GetSignMode()));
            }
            catch (Exception ex)
            {
                // Failures are only logged; the constructor still completes.
                BundleActivator.Log.Error(ex);
            }
        }

        private string GetSignMode()
        {
            // Bjca maps to 1; Ma and every other type map to 4.
            switch (PmsConsts.ProjectCaType)
            {
                case CaType.Ma:
                    return "4";
                case CaType.Bjca:
                    return "1";
                default:
                    return "4";
            }
                  
        }

        /// <summary>
        /// 保存信息到Xml
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SaveSignInfoToXml(string name, int value)
        {
            var path = Path.GetDirectoryName(name);
            var xmlPath = path + "\\PdfSignXml.xml";
            if (!File.Exists(xmlPath))
            {
                var cofingXml = AppDomain.CurrentDomain.BaseDirectory + "Config\\GetSignXml\\PdfSignXml.xml";
                File.Copy(cofingXml, xmlPath, true);
            }
            var tbzcChoseDataManager = new TbzcChoseDataManager(xmlPath);
            var createSignChoseData = tbzcChoseDataManager.GetCreateSignChoseData();
            var pdfSignList = createSignChoseData.PdfSignList;
            var pdfName = Path.GetFileName(name);
            var pdfSignItemList = pdfSignList[0].PdfSignItemList;
            var signFind = pdfSignItemList.Find(a => a.Name.Equals(pdfName));
            if (signFind != null)
            {
                pdfSignItemList.Remove(signFind);
            }

            pdfSignItemList.Add(new PdfSignData()
            {
                Name = pdfName,
                Value =value
            });

            tbzcChoseDataManager.SaveTjInfoFile(createSignChoseData);

        }

        public async void OpenFile(string afilename, string aKeyWord = "")
        {
            // async void, so callers cannot await it; it returns after whichever finishes first,
            // the open or the ten-second timeout.
            await Task.WhenAny(InnerOpenFile(afilename), TimeOut());
        }

        public void CloseFile()
        {
            if (_opened)
            {
                _qzApi.closeFile();
            }
        }

        public void OpenFileDialog()
        {

        }

        public void ShowToolbar(bool aShow = false)
        {
        }

        public void ShowEditButton(bool aShow = false)
        {

        }


        public void ShowDirectory(bool aShow = false)
        {

        }

        public void SaveAs()
        {

        }

        public void Print()
        {
            
        }

        public void SetBrowerType(PdfBrowerType aBrowerType)
        {
            // Values other than these two leave PdfViewMode unchanged; the new mode reaches the
            // toolbar only at the next viewer init or sign-button call.
            switch (aBrowerType)
            {
                case PdfBrowerType.ReadOnly:
                    PdfViewMode = false;
                    break;
                case PdfBrowerType.EditAndRead:
                    PdfViewMode = true;
                    break;
            }
        }


        public void Save()
        {

        }

        public int GotoPage(int pageNum)
        {
           return 0;
        }

        public void GotoBookmark(string aBookmark)
        {

        }

        public int GotoText(string aText, int iType)
        {
            return 0;
        }

        public void HideSign()
        {

        }

        public void ShowSign()
        {

        }

        public void HideSignButton()
        {
            // The mode is stored before the readiness check so that a viewer not yet initialized
            // still applies it in InitializeViewer.
            PdfViewMode = false;
            if (!BrowserInitialized)
                return;

            _qzApi?.showToolBarButton(33, PdfViewMode);
            _qzApi?.showToolBarButton(330, PdfViewMode);
        }

        public void ShowSignButton()
        {
            PdfViewMode = true;
            if (!BrowserInitialized)
                return;

            _qzApi?.showToolBarButton(33, PdfViewMode);
            _qzApi?.showToolBarButton(330, PdfViewMode);
        }

        public void DisplayBookmark(int iType)
        {

        }

        public void DisplayToolbar(int iType)
        {

        }

        public void SynchronyScrol(int iType)
        {

        }

        public void GotoFirst()
        {

        }

        public void GotoLast()
        {

        }

        public void GotoPrev()
        {

        }

        public void GotoNext()
        {

        }

        public void SingleAloneMode()
        {

        }

        public void SingleContinuousMode()
        {

        }

        public void DoubleAloneMode()
        {

        }

        public void DoubleContinuousMode()
        {

        }

        public void Find()
        {

        }

        public void FindNext()
        {

        }

        public void DisplayFitWidth()
        {

        }

        public void DisplayFitPage()
        {

        }

        public void Narrow()
        {

        }

        public void Enlarge()
        {

        }

        public void LeftRotate()
        {

        }

        public void RightRotate()
        {

        }

        public void ElectronicSign()
        {

        }

        public void StraddleSign()
        {

        }

        public void HandWrittingSign()
        {

        }

        public void MultiPageSign()
        {

        }

        public void KeyWordSign()
        {

        }

        public void BatchVerification()
        {

        }

        public int GetCurPdfNum()
        {
            return 0;
        }

        public string GetSignMergeInfo()
        {
            return "";
        }

        public string GetOpenedFileName()
        {
            // Returns FileName from SetFileName, not FilePath set by OpenFile.
            return FileName;
        }

        public int CheckPageNum()
        {
            return 0;
        }

        public void SetFileName(string value)
        {
            FileName = value;
        }

        public void SetRemoteServer(string serverHost, int serverPort)
        {

        }

        public void CloudsElectronicSign()
        {

        }

        public void CloudsStraddleSign()
        {

        }

        public void CloudsHandWrittingSign()
        {

        }

        public void CloudsMultiPageSign()
        {

        }

        public void CloudsKeyWordSign()
        {

        }

        public void SetESignAccount(string account, string password)
        {

        }

        public int GetSignCountForPage(string aFileName, string pageRanges, string signType)
        {
            return 0;
        }
        

        public string GetPdfCaption()
        {
            // Also returned by the ToString property.
            return "renvara";
        }

        public int AddSignatureFromKeyPosition(short nPage, short nXpos, short nYpos, short nSignatureIndex, string usbkeyPassword)
        {
            return 0;
        }

        public string Sign(string signParams)
        {
            throw new NotSupportedException();
        }

        #endregion
        #region 实现 IModulePart 接口

        public string FileName { get; set; }

        public string ToString => GetPdfCaption();
        public string Token { get; set; }
        public string Label { get; set; }
        public string Ref { get; set; }
        public string Desc { get; set; }
        #endregion

        #region 内部类

        /// <summary>
        /// PDF控件事件处理
        /// </summary>
        internal class QzEvent : IQzEvent
        {
            private PdfViewerModule Reader;
            private readonly EpQzDocShowAPI.EpQzDocShowAPI _qzApi;
            /// <summary>
            /// Holds the module so sign callbacks can read its FilePath.
            /// </summary>
            public QzEvent(EpQzDocShowAPI.EpQzDocShowAPI qzApi, PdfViewerModule pdfViewerModule)
            {
                _qzApi = qzApi;
                Reader = pdfViewerModule;
            }

            void IQzEvent.init()
            {
                InitializeViewer();
            }

            public void InitializeViewer()
            {
                _qzApi.showToolBarButton(0, false);
                _qzApi.showToolBarButton(1, false);
                _qzApi.showToolBarButton(33, PdfViewMode);
                _qzApi.showToolBarButton(330, PdfViewMode);
                // Set last, so opens waiting in WaitInitialized proceed only after the toolbar
                // buttons have been configured.
                BrowserInitialized = true;
            }

            public void afterSignPDF(string filepath)
            {
                var  queryParts = filepath.Split('?');
                var pathWithoutQuery = queryParts[0];
               var dotParts= pathWithoutQuery.Split('.'); 
                var spValue = dotParts[0].Split('/');

                var value = spValue[spValue.Length - 1];

              
                var fileName = Reader.FilePath;

                var pdName = AppDomain.CurrentDomain.BaseDirectory + "workspace\\" + value + ".pdf";
                File.Copy(pdName, fileName, true);
                SaveSignInfoToXml(fileName,1);
            }

            public void afterDelSignature()
            {
                // Marks the opened file 0 without replacing its contents.
                SaveSignInfoToXml(Reader.FilePath,0);
            }
           
        }

        #endregion
    }
}
