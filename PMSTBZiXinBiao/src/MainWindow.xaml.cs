/*
 * Hosts the credit-library module view. The constructor builds the view model and binds it as the
 * data context. The module calls then hand off to that view model: Init passes the context first,
 * and SaveData, Dispose and the tree double-click follow the same path.
 */
using System;
using System.Windows.Input;
using PMSPlatFrameWork.ui.defaultview;
using PMSTBZiXinBiao.ViewModel;
using ServiceContract.drarolia.tb;

namespace PMSTBZiXinBiao
{
    /// <summary>
    /// 诚信库模块：左侧为诚信库目录（勾选参与生成），右侧为生成的资信标PDF
    /// </summary>
    public partial class MainWindow : ModulePart, ITbModule, IDisposable
    {
        public MainWindowViewModel ViewModel { get; set; }

        public MainWindow()
        {
            InitializeComponent();
            ViewModel = new MainWindowViewModel();
            DataContext = ViewModel;
        }

        public void Init(ITbModuleContext tbModuleContext)
        {
            // The context must reach the view model before Init, which reads it.
            ViewModel.TbModuleContext = tbModuleContext;
            ViewModel.Init();
        }

        public void UpdateModule(ITbModuleContext tbModuleContext)
        {
        }

        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            ViewModel.SaveData();
            // Always true, so no outcome of the view model's save reaches the caller.
            return true;
        }

        public int GetCurrentPage()
        {
            // Always page 0, whatever the view shows.
            return 0;
        }

        public void Dispose()
        {
            // The null check covers a ViewModel left null through its public setter.
            ViewModel?.Dispose();
        }

        /// <summary>
        /// 双击目录节点打开该类资料的明细窗口
        /// </summary>
        private void TreeNode_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel.SelectItemClick();
        }
    }
}
