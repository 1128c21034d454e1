/*
 * Code-behind of the module's main view, driven by the host platform through the IZbModule
 * methods. The constructor creates and binds a MainViewModel, and Init passes the module context
 * to it and starts loading. The other module methods do nothing, and SaveData reports success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb;

namespace SolraTra.View
{
    /// <summary>
    ///     MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : PMSPlatFrameWork.ui.defaultview.ModulePart, IZbModule
    {
        private MainViewModel viewModel;

        public MainViewModel ViewModel
        {
            get { return viewModel; }
            set { viewModel = value; }
        }

        public MainWindow()
        {
            InitializeComponent();
            viewModel = new MainViewModel();
            DataContext = ViewModel;
        }

        public void ActivePage(UserControl uc)
        {
        }


        /// <summary>
        /// The test is a plain inequality, so each double-click toggles: any width other than 420
        /// goes back to 420, and a width of 420 becomes the work-area width plus 100.
        /// </summary>
        private void bStatusVersion_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            //双击bStatusVersion 把本窗口变宽撑开整个屏幕
            if (Math.Abs(MaxWidth - 420) > 0)
            {
                MaxWidth = 420;
            }
            else
            {
               
                var work = SystemParameters.WorkArea.Width;
                MaxWidth = work + 100;

            }
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole application, not only this module.
            Application.Current.Shutdown();
        }

        private IZbModuleContext ZbModuleContext { get; set; }

        public void Init(IZbModuleContext zbModuleContext)
        {
            ZbModuleContext = zbModuleContext;
            // The context is handed to the view model before Loadview, so it is already set when
            // loading starts.
            ViewModel.ZbModuleContext = zbModuleContext;
            ViewModel?.Loadview();
        }

        public void UpdateModule(IZbModuleContext zbModuleContext)
        {
        }

        public void SetBtState(bool inputButton)
        {
        }

        /// <summary>
        /// Returns true without saving anything in this class.
        /// </summary>
        public bool SaveData(IZbModuleContext zbModuleContext)
        {
            return true;
        }
    }
}
