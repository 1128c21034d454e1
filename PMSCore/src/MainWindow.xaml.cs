using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using System.Windows.Forms;
using WPF.PMSUI.views;
using Panel = System.Windows.Controls.Panel;
using ServiceContract.drarolia.tb;
using PMSCore.Data;
using PMSCore.ViewModel;

namespace PMSCore
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : WorkBenchWindow, ITbConsole
    {
        public PMSCore.ViewModel.MainViewModel ViewModel { get; set; }
        private ITbDataContext _tbDataContext;
        public MainWindow()
        {
            InitializeComponent();
            ViewModel = new ViewModel.MainViewModel();//实例化ViewModel(相当于mvvM中的VM层)
            this.DataContext = ViewModel; //让界面和VM建立DataContext绑定关系
        }

        /// <summary>
        /// 更新主窗口
        /// </summary>
        public void UpdateActiveView()
        {
            ViewModel?.SetFirstView();
        }


        public ITbDataContext TbDataContext
        {
            get { return _tbDataContext; }
            set
            {
                _tbDataContext = value;
                // Setting the data context re-initializes the view model, so assign it only once
                // the context is fully loaded.
                ViewModel.Initialize();
            }
        }

        public void ActiveViewPartUpdateModeule()
        {
            throw new NotSupportedException();
        }

        public ITbModuleContext AddModuleContext(string token, string label, string refer, string hint)
        {
            throw new NotSupportedException();
        }

        public ITbModuleContext AddModuleContext(FileDirectory fileDirectory)
        {
            TbModuleContext contextModeule = new TbModuleContext();
            contextModeule.Init(fileDirectory.Token, fileDirectory.Text, fileDirectory.ModuleRef, fileDirectory.Text);
            contextModeule.Data = fileDirectory;
            contextModeule.SubjectRef = fileDirectory.Token;
            return contextModeule;
        }

        public ITbModuleContext TbModuleContext { get; }

        public void SaveUiData(ITbDataContext datacontext)
        {

        }

        public void SetModuleEdited(string moduleref, bool edited)
        {
            throw new NotSupportedException();
        }

        public ITbModuleContext GetModuleContextByRef(string refer)
        {
            throw new NotSupportedException();
        }

        public ITbModuleContext ActiveDirectoryModuleContext { get; }

        public void SetNavBarVisible(bool hide, bool animation)
        {
            throw new NotSupportedException();
        }

        public bool ParamReadOnly { get; set; }

        public Node GetSelectNode()
        {
            return null;
        }

        public void Dispose()
        {
            ViewModel?.Dispose();
        }

        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Right-click normally does not change selection; focusing the item under the cursor
            // selects it, so the context menu acts on that node.
            var treeViewItem = VisualUpwardSearch<TreeViewItem>(e.OriginalSource as DependencyObject) as TreeViewItem;

            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                e.Handled = true;
            }
        }

        private void LeftTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ViewModel.SetSelectedLeftTreeViewItemCommand.Execute(e.NewValue);
        }

        static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            // Exact type match, so subclasses of T are not found.
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }

        /// <summary>
        /// 设置选择页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemRightMenu_OnClick(object sender, RoutedEventArgs e)
        {
            // Stays 0 if the technical-proposal attachment file is missing on disk or no workbench
            // is found; the dialog then opens with 0 pages.
            int pagetNumber = 0;
            LeftTreeView leftTreeView = this.LeftTreeView.SelectedItem as LeftTreeView;
            var somebench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (somebench != null)
            {

                var workbench = somebench as ITbConsole;
                // Throws if the active main window is not an ITbConsole, because workbench is
                // dereferenced without a null check.
                var att = workbench.TbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(PmsConsts.TecToken));
                if (att == null)
                {
                    BZMessageBoxEx.Error("未导入技术标文件无法添加页码！！");
                    return;
                }
                else
                {
                    var smsFile = System.IO.Path.Combine(workbench.TbDataContext.TemporaryPath, att.Value);
                    if (System.IO.File.Exists(smsFile))
                    {
                        pagetNumber = PMSPDFHelperByITextSharp.PDFHelper.GetNumberOfPages(smsFile);
                    }
                }

            }

            PMSCore.View.ChosePageWindow chosePage = new View.ChosePageWindow(leftTreeView, pagetNumber);
            chosePage.Closed += ChosePageWindow_Closed;

            chosePage.ShowDialog();
        }
        /// <summary>
        /// 设置页码窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChosePageWindow_Closed(object sender, EventArgs e)
        {
            var chosePage = sender as PMSCore.View.ChosePageWindow;
            if (chosePage == null) return;
            // Runs on every close, including cancel; whatever PageNumber holds is applied.
            this.ViewModel.SetPageNumber(chosePage.PageNumber);

            var workbench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (workbench != null)
            {
                var smsworkbench = workbench as ITbConsole;
                var tec = smsworkbench?.TbDataContext.Configuration.FileDirectorys.DirectoryList.Find(dir => dir.Token.Equals(PmsConsts.TecToken));
                if (tec != null)
                {
                    foreach (Nodes nodes in tec.NodesList)
                    {
                        // Matches nodes by display text, so every node in any list with the same
                        // text gets this offset. Throws if chosePage.Node is null.
                        var found = nodes.NodeList.Find(a => a.Text.Equals(chosePage.Node.Text));
                        if (found != null)
                            found.Offset = chosePage.PageNumber;
                    }
                }

            }

        }

        private void MenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Reapplies the page stored in the view model to the selected node.
            int pagebNumber = this.ViewModel.GetPage();
            LeftTreeView node = this.LeftTreeView.SelectedItem as LeftTreeView;
            var workbench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (workbench == null)
            {
                BZMessageBoxEx.Error("获取数据上下文失败！！");
                return;
            }
            else
            {
                var tbworkbench = workbench as ITbConsole;
                // If the window is not an ITbConsole, this check passes and tec below is null, so
                // nothing changes.
                if (tbworkbench != null && tbworkbench.TbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(PmsConsts.TecToken)) == null)
                {
                    BZMessageBoxEx.Error("未导入技术标文件无法添加页码！！");
                    return;
                }
            }
            var somebench = workbench as ITbConsole;
            this.ViewModel.SetPageNumber(pagebNumber);
            var tec = somebench?.TbDataContext.Configuration.FileDirectorys.DirectoryList.Find(dir => dir.Token.Equals(PmsConsts.TecToken));
            if (tec != null)
            {
                foreach (Nodes nodes in tec.NodesList)
                {
                    // With no selected node nothing matches; otherwise every node with equal text
                    // is updated.
                    var found = nodes.NodeList.Find(a => node != null && a.Text.Equals(node.Text));
                    if (found != null)
                        found.Offset = pagebNumber;
                }
            }

        }
    }



}
