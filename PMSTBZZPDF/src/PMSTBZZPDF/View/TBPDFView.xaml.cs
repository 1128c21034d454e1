/*
 * Hosts the PDF module inside the platform's module frame and forwards its lifecycle calls and
 * button clicks to a view model created in the constructor. Init must come first: it hands the
 * module context to the view model, sets button visibility by bid file type, then resolves the
 * file path and opens the file. Later page updates and the current-page query go straight to the
 * view model.
 */
using PMSCommonApi.PDF;
using System;
using System.Windows;
using System.Windows.Controls;
using ServiceContract.drarolia;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.Public;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using PMSTBZZPDF.ViewModel;

namespace PMSTBZZPDF.View
{
    /// <summary>
    /// TBPDFView.xaml 的交互逻辑
    /// </summary>
    public partial class TBPDFView : ModulePart, ITbModule, IDisposable
    {
        public TBPDFView()
        {
            InitializeComponent();
            ViewModel = new TbpdfViewModel();
            DataContext = ViewModel;
        }

        private ITbModuleContext TbModuleContext { get; set; }

        private TbpdfViewModel ViewModel { get; set; }

        public void Init(ITbModuleContext tbModuleContext)
        {
            TbModuleContext = tbModuleContext;
            // The view model reads this context in Init and LoadPdfFile, so it is assigned before
            // both run.
            ViewModel.TbModuleContext = tbModuleContext;
            SetButtonState();
            ViewModel?.Init();
            ViewModel?.LoadPdfFile();
        }

        private void SetButtonState()
        {
            // Reads the shared context directly, so a null context passed to Init throws here
            // before the view model is initialised.
            var type = TbModuleContext.GetDataContex().BidFileType;
            // Zbw shows only export, and Tbw shows only load and clear. Any other type leaves the
            // buttons as they were.
            switch (type)
            {
                case BidFileType.Zbw:
                {
                    btnLoad.Visibility = Visibility.Collapsed;
                    btnClear.Visibility = Visibility.Collapsed;
                    btnOut.Visibility = Visibility.Visible;
                }
                    break;
                case BidFileType.Tbw:
                {
                    btnLoad.Visibility = Visibility.Visible;
                    btnClear.Visibility = Visibility.Visible;
                    btnOut.Visibility = Visibility.Collapsed;
                }
                    break;
            }
        }

        public void UpdateModule(ITbModuleContext tbModuleContext)
        {
            // Besides jumping to the page, this replaces the context held by the view model.
            ViewModel?.GotoPage(tbModuleContext);
        }

        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            // Nothing is persisted here. The attachment list is changed only when a file is
            // imported or cleared.
            return true;
        }

        public int GetCurrentPage()
        {
            // Returns 0 whenever the reader throws.
            return ViewModel.GetCurrentPage();
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            ViewModel?.OpenFile();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ViewModel?.ClearFile();
        }

        public void Dispose()
        {
            ViewModel?.Dispose();
        }

        private void BtnOut_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel?.BtnOut();
        }
    }
}
