/*
 * Hosts the module's WPF window and hands its work to a view model. The constructor creates the
 * view model and binds it as the data context. Init then passes the platform context to the view
 * model, copies the context's Hint into the static filename, and starts the view model. The two
 * buttons forward to the view model's PDF and HTML design actions, and Dispose releases the view
 * model.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Threading;
using CustomBidLletterByHtml.View;
using log4net;
using PMSFramework.Service;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia.tb;
using System.Windows.Interop;
using Button = System.Windows.Controls.Button;
using UserControl = System.Windows.Controls.UserControl;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using System.Windows.Controls;
using CustomBidLletterByHtml.Data;
using MessageBox = System.Windows.MessageBox;

namespace CustomBidLletterByHtml
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : ModulePart, ITbModule, IDisposable
    {
        private ViewModel.MainWindowViewModel _viewModel;
        /// <summary>
        /// Static, so it holds the Hint from the most recent Init across all window instances.
        /// </summary>
        public static string filename;

        public ViewModel.MainWindowViewModel ViewModel
        {
            get => _viewModel;
            set => _viewModel = value;
        }

        public MainWindow()
        {

            InitializeComponent();
 
            ViewModel = new ViewModel.MainWindowViewModel();
            DataContext = ViewModel;
        }

        public void Init(ITbModuleContext tbModuleContext)
        {
            ViewModel.TbModuleContext = tbModuleContext;
            filename = tbModuleContext.Hint;
            ViewModel.Init();
        }

        public int GetCurrentPage()
        {
            return 0;
        }

        public void UpdateModule(ITbModuleContext tbModuleContext)
        {
        }

        /// <summary>
        /// Returns true without storing anything, so the host treats every save as successful.
        /// </summary>
        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            return true;
        }

        public void Dispose()
        {
            ViewModel?.Dispose();
        }

        private void HtmlToPdf_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.BuildPdf();
        }

        private void EditorHtml_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.DesignHtml();
        }
    }
}
