/*
 * Backs the new-project wizard. It loads the template configuration from the application templates
 * folder, shows its directories as a two-level tree and lists the template elements of the
 * selected subdirectory. Choosing a list item sets the hint and the source folder, while the name
 * and a folder picker build the target project path. Tree node ids encode their position, so a
 * selected node can be mapped back to its configuration entry.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Template;
using ServiceContract.drarolia.zb.Template;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace PMSCore.ViewModel
{
    class NewWizardViewModel : DevExpress.Mvvm.ViewModelBase
    {
        public TemplateConfiguration Configuration { get; set; }

        public ObservableCollection<TreeViewNode> TreeViewNodes { get; set; }

        public ObservableCollection<ListViewNode> ListViewNodes { get; set; }

        private TreeViewNode _selectTreeViewNode;

        private ListViewNode _selectListViewNode;

        private ITemplateService TemplateService { get; }

        public string DefaultPath { get; set; }

        public string SourceFileName { get; set; }

        private string _edtHint = "";

        public string EdtHint { get { return _edtHint; } set { if (_edtHint == value) return; _edtHint = value; RaisePropertiesChanged("EdtHint"); } }

        private string _edtTargetName = "";

        /// <summary>
        /// Every set rebuilds EdtTargetPath as DefaultPath + name + project extension; for example,
        /// DefaultPath D:\Projects\ and name A give D:\Projects\A followed by the extension. The
        /// name change is raised even when the value is unchanged.
        /// </summary>
        public string EdtTargetName { get { return _edtTargetName; } set
            { 
                _edtTargetName = value;
                EdtTargetPath = DefaultPath + _edtTargetName + PmsConsts.ExtZbprjEx;
                RaisePropertiesChanged("EdtTargetName"); } }

        private string _dtTargetPath = "";

        public string EdtTargetPath { get { return _dtTargetPath; } set { if (_dtTargetPath == value) return; _dtTargetPath = value; RaisePropertiesChanged("EdtTargetPath"); } }

        public NewWizardViewModel()
        {
            // Setting TemplateRootPath loads the template configuration, so it must come before
            // GetTemplate below.
            TemplateService = BundleActivator.GetTemplateService();
            TemplateService.TemplateRootPath = AppHelper.AppTemplatesDir;
            DefaultPath = AppHelper.AppMyProjectDir;
            // With the name still empty, the initial target path is DefaultPath followed directly
            // by this literal extension.
            EdtTargetPath = DefaultPath + _edtTargetName + ".招标项目";
            Configuration = TemplateService.GetTemplate()?.Configuration;
            TreeViewNodes = new ObservableCollection<TreeViewNode>();
            ListViewNodes = new ObservableCollection<ListViewNode>();
            TreeViewData();
            // The default selection is the first subdirectory of the first directory; with no
            // directories or no subdirectories, nothing is selected and the list stays empty.
            if (TreeViewNodes.Count > 0 && TreeViewNodes[0].Nodes.Count > 0)
            {
                _selectTreeViewNode = TreeViewNodes[0].Nodes[0];
                _selectTreeViewNode.IsSelected = true;
                ShowListViewData(_selectTreeViewNode);
            }
        }

        /// <summary>
        /// Only subdirectory nodes produce a list. Id minus 1000 × ParentId recovers the 1-based
        /// child position: Id 2003 with ParentId 2 gives 3, so
        /// DirectoryList[1].Directorys.DirectoryList[2] is listed. Top-level nodes have ParentId -1
        /// and leave the list empty.
        /// </summary>
        private void ShowListViewData(TreeViewNode node)
        {
            ListViewNodes.Clear();
            if (node.ParentId > 0 && node.Id - node.ParentId * 1000 > 0) ListViewData(Configuration.Directorys.DirectoryList[node.ParentId - 1].Directorys.DirectoryList[node.Id - 1 - node.ParentId * 1000]);
        }

        /// <summary>
        /// 列表视图数据
        /// </summary>
        /// <param name="directory"></param>
        private void ListViewData(TemplateDirectory directory)
        {
            if (directory == null) return;
            // Elements are numbered from 1 in file order and all share the fixed file icon; the
            // list is rebuilt from scratch.
            var elemnets = new List<ListViewNode>();
            var i = 0;
            foreach (var item in directory.Elements.ElementsList)
                elemnets.Add(new ListViewNode()
                {
                    Id = ++i,
                    Text = item.Text,
                    Token = item.Token,
                    Hint = item.Hint,
                    Uri = item.Uri,
                    DisplayName = item.DisplayName,
                    PicPath = "pack://application:,,,/PMSCore;component/Image/File.bmp"
                });
            ListViewNodes.Clear();
            elemnets.ForEach(e => ListViewNodes.Add(e));
        }

        /// <summary>
        /// 树视图数据
        /// </summary>
        private void TreeViewData()
        {
            // Without a loaded template configuration the tree stays empty.
            if (Configuration == null) return;
            var i = 0;
            var nodes = new List<TreeViewNode>(); 
            foreach (var item in Configuration.Directorys.DirectoryList)
            {
                // Top-level directories get ids 1, 2, 3 and so on in order, with ParentId -1.
                var node = new TreeViewNode
                {
                    Id = ++i,
                    Text = item.Text,
                    ParentId = -1,
                    DisplayName = item.DisplayName,
                    Hint = item.Hint,
                    PicPath = "pack://application:,,,/PMSCore;component/Image/FloderOpen.bmp"
                };
                nodes.Add(node);
                // Children get Id 1000 × parent id + position from 1, so the second directory's
                // third subdirectory is 2003 with ParentId 2; only two levels are read.
                var j = 1;
                foreach (var item1 in item.Directorys.DirectoryList)
                    nodes.Add(new TreeViewNode
                    {
                        Id = 1000 * i + j++,
                        Text = item1.Text,
                        ParentId = i,
                        DisplayName = item1.DisplayName,
                        Hint = item1.Hint,
                        PicPath = "pack://application:,,,/PMSCore;component/Image/FloderClose.bmp"
                    });
            }
            // Only ParentId -1 nodes become roots; their children are attached by GetTreeData.
            GetTreeData(-1, nodes)?.ForEach(d => TreeViewNodes.Add(d));
        }

        /// <summary>
        /// Splits the list into the nodes under parentId and the rest, then gives each child its
        /// own children from the rest, recursively. Order is kept, and leaves end with an empty
        /// Nodes list. With the ids above, each top-level node i collects the nodes with ParentId
        /// i.
        /// </summary>
        private List<TreeViewNode> GetTreeData(int parentId, List<TreeViewNode> nodes)
        {
            var children = nodes.Where(x => x.ParentId == parentId).ToList();
            var others = nodes.Where(x => x.ParentId != parentId).ToList();
            foreach (var item in children) item.Nodes = GetTreeData(item.Id, others);
            return children;
        }

        /// <summary>
        /// Built anew on every read of the property.
        /// </summary>
        public ICommand SetSelectedTreeViewItemCommand { get => DelegateCommandFactory.Create<object>(OnSetSelectedTreeViewItemCommand); }

        public void OnSetSelectedTreeViewItemCommand(object obj)
        {
            var oldItem = _selectTreeViewNode;
            _selectTreeViewNode = (TreeViewNode)obj;
            if (oldItem == _selectTreeViewNode) return;
            // The previous node is null when the constructor found no default node to select.
            if (oldItem != null) oldItem.IsSelected = false;
            // A subdirectory is looked up again in the tree at index ParentId - 1, its parent's
            // position because top-level ids start at 1, and that instance is marked selected. A
            // top-level node is not marked and shows an empty list.
            if (_selectTreeViewNode.ParentId != -1)
            {
                _selectTreeViewNode = TreeViewNodes[_selectTreeViewNode.ParentId - 1].Nodes.Find(node => node.Id == _selectTreeViewNode.Id);
                _selectTreeViewNode.IsSelected = true;
            }
            ShowListViewData(_selectTreeViewNode);
        }

        public ICommand SetSelectedListViewItemCommand { get => DelegateCommandFactory.Create<object>(OnSetSelectedListViewItemCommand); }

        private void OnSetSelectedListViewItemCommand(object obj)
        {
            var oldItem = _selectListViewNode;
            _selectListViewNode = (ListViewNode)obj;
            if (_selectListViewNode == null || oldItem == _selectListViewNode) return;
            EdtHint = _selectListViewNode.Hint;
            // Root path, Uri and a trailing backslash are concatenated as they are, with no
            // separator added between the root path and Uri.
            SourceFileName = TemplateService.TemplateRootPath + _selectListViewNode.Uri + @"\";
        }

        public ICommand FileCommand { get => DelegateCommandFactory.Create(OnFileCommand); }

        private void OnFileCommand()
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog() { Description = @"选择项目保存路径" };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // The folder is accepted only if it is not read-only and the first character of its
            // root matches the letter of a fixed drive. Removable drives, and UNC paths whose root
            // starts with a backslash, are refused with a message.
            if (!string.IsNullOrEmpty(dialog.SelectedPath) && !new FileInfo(dialog.SelectedPath).IsReadOnly && DriveInfo.GetDrives().Any(drive => (drive.DriveType == DriveType.Fixed) && drive.Name.Substring(0, 1).Equals(Path.GetPathRoot(dialog.SelectedPath).Substring(0, 1), StringComparison.OrdinalIgnoreCase)))
            {
                // A trailing backslash is added so the concatenation below places the project file
                // inside the chosen folder.
                DefaultPath = dialog.SelectedPath + @"\";
                EdtTargetPath = DefaultPath + _edtTargetName + PmsConsts.ExtZbprjEx;
            }
            else
                System.Windows.Forms.MessageBox.Show(@"无效项目保存路径(该位置只读或是外部移动存储设备)！", @"提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

    }
}
