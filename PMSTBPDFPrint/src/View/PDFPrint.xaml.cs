/*
 * Hosts the PDF print screen as a platform module part. The constructor creates and binds the view
 * model, and Init gives the view model the module context before calling its Init and then
 * UpdateModule. The ITbModule members do no work here: UpdateModule is empty, SaveData always
 * reports success and GetCurrentPage always returns 0.
 */
using System.Windows;
using System.Windows.Controls;
using PMSPlatFrameWork.ui.defaultview;
using PMSTBPDFPrint.ViewModel;
using ServiceContract.drarolia.tb;

namespace PMSTBPDFPrint.View {
    /// <summary>
    ///  pdf打印模块
    /// </summary>
    public partial class PDFPrint : ModulePart, ITbModule {
        private PdfPrintViewModel _viewModel;

        private ITbModuleContext TbModuleContext { get; set; }

        public PdfPrintViewModel ViewModel {
            get => _viewModel;
            set => _viewModel = value;
        }

        public PDFPrint() {
            InitializeComponent();
            ViewModel = new PdfPrintViewModel();
            DataContext = ViewModel;
           
        }

        public void Init(ITbModuleContext tbModuleContext) {
            TbModuleContext = tbModuleContext;
            // The view model receives the context before its Init and UpdateModule run.
            ViewModel.TbModuleContext = tbModuleContext;
            ViewModel?.Init();
            ViewModel?.UpdateModule();
        }

        #region ITbModule 接口

        public void UpdateModule(ITbModuleContext tbModuleContext) {
        }

        #endregion

        public bool SaveData(ITbModuleContext tbModuleContext) {
            return true;
        }

        public int GetCurrentPage() {
            return 0;
        }

        private void ButtonBaseExit_OnClick(object sender, RoutedEventArgs e) {
            // The window is closed only when this part is the direct content of a Window;
            // otherwise the button has no effect.
            Window window = Parent as Window;
            if (window != null) {
                window.Close();
            }
        }

        private void ButtonBaseCheck_OnClick(object sender, RoutedEventArgs e) {
            CheckBox cb = sender as CheckBox;
            bool isChecked = (bool)cb.IsChecked;
            // Passes the checkbox state to the view model, which checks or unchecks the PDF list
            // as a whole.
            this.ViewModel.SetPdfListIsCheck(isChecked);
        }
    }
}
