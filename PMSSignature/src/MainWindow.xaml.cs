/*
 * Hosts the signature view as a platform module page whose data context is a MainWindowViewModel
 * created in the constructor. The host calls Init to pass in its module context, the view model
 * runs Init and UpdateModule with it, and the outcome is published to AppHelper.SignatureIsInit.
 * Tree selection is forwarded to a view model command. The OK and Cancel buttons set the parent
 * window's title to a sign-result constant before closing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PMSPlatFrameWork.ui.defaultview;
using PMSSignature.ViewModel;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;

namespace PMSSignature
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : ModulePart, ITbModule
    {
        private ITbModuleContext TbModuleContext { get; set; }
        private MainWindowViewModel _viewModel;

        public MainWindowViewModel ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        public MainWindow()
        {
            InitializeComponent();
            ViewModel = new MainWindowViewModel();
            this.DataContext = ViewModel;
        }

        public void Init(ITbModuleContext tbModuleContext)
        {
            TbModuleContext = tbModuleContext;
            // The context is assigned before Init and UpdateModule so that both calls can reach
            // it.
            ViewModel.TbModuleContext = tbModuleContext;
            ViewModel?.Init();
            ViewModel?.UpdateModule();
            AppHelper.SignatureIsInit = ViewModel.InitScess;
        }

        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            // Always reports success and writes nothing.
            return true;
        }

        public void UpdateModule(ITbModuleContext tbModuleContext)
        {
        }

        public Int32 GetCurrentPage()
        {
            return 0;
        }

        /// <summary>
        /// 选中左侧文件时在阅读器中打开它
        /// </summary>
        private void LeftTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // NewValue is null when the selection is cleared, so only a real item is passed to the
            // command.
            if (e.NewValue != null)
            {
                ViewModel.SetSelectedLeftTreeViewItemCommand.Execute(e.NewValue);
            }
        }

        private void ButtonCancelBase_OnClick(object sender, RoutedEventArgs e)
        {
            // When the control's direct parent is not a Window, the click does nothing: no title,
            // no cancel callback and no close.
            var window = this.Parent as Window;
            if (window != null)
            {
                // The title is set before Close so it is already in place when the window closes.
                window.Title = PmsConsts.SignCancel;
                ViewModel?.OnButtonCancel();
                window.Close();
            }
        }

        private void ButtonOKBase_OnClick(object sender, RoutedEventArgs e)
        {
            var window = this.Parent as Window;
            if (window != null)
            {
                // CaType picks the certificate provider. Only 1 uses GetSignImformation; 2 and any
                // other value use the provincial CA check (RenvaraiWebNetGetSignImformation).
                switch (PmsConsts.CaType)
                {
                    case 1:
                        // The window stays open when the check fails, and OnButtonOk runs only
                        // after the check passes.
                        if (ViewModel.GetSignImformation() == true)
                        {
                            window.Title = PmsConsts.SignDefine;
                            ViewModel.OnButtonOk();
                            window.Close();
                        }
                        break;
                    case 2:
                        if (ViewModel.RenvaraiWebNetGetSignImformation() == true)
                        {
                            window.Title = PmsConsts.SignDefine;
                            ViewModel.OnButtonOk();
                            window.Close();
                        }
                        break;

                    default:
                        if (ViewModel.RenvaraiWebNetGetSignImformation()==true)
                        {
                            window.Title = PmsConsts.SignDefine;
                            ViewModel.OnButtonOk();
                            window.Close();
                        }
                        break;
                }
            }

        }
    }
}
