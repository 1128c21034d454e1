/*
 * Builds a directory tree from the template configuration file under the application folder, lists
 * the templates filed under the selected directory, and loads a chosen template so its steps,
 * review and display name can be read by the caller. Loading the configuration selects the root's
 * second child directory, which fills TemplateList and in turn opens its first template, so after
 * LoadTemplate a template is already chosen when the tree has enough entries. The manager created
 * in LoadTemplate is used by the selection command, so LoadTemplate must run before any directory
 * is selected.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using SolraTra.FlowXml;
using SolraTra.Template;
using SolraTra.View;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace SolraTra.ViewModel
{
    public class ActivityTemplateMarketVm : ViewModelBase
    {
        public ObservableCollection<DirNode> _config = new ObservableCollection<DirNode>();
        public ObservableCollection<DirNode> Config { get => _config; set => _config = value; }

        public ObservableCollection<TemplateElement> TemplateList { get; } = new ObservableCollection<TemplateElement>();
        private TemplateCofigurationMgr _mgr;
        private DirNode _selectNode;
        private string _curSelStepText;
        private string _psmc;



        public ActivityTemplateMarketVm()
        {
            CurStep = null;
        }
       
        /// <summary>
        /// Recursively adds one DirNode per child directory under pardir, marking only the second
        /// child at each level as selected (j equal to 1); a directory with no child list ends the
        /// recursion.
        /// </summary>
        public void PushDir(DirNode pardir, TemplateDirectory dir)
        {
            if (dir?.Dirs?.DirList != null)
            {
                int j = 0;
                foreach (var item in dir.Dirs.DirList)
                {
                    DirNode node = new DirNode() { NodeName = item.Text, NodeContent = item.Hint, IsSelected = j == 1 ? true : false };
                    pardir.Nodes.Add(node);
                    //递归下一层目录
                    PushDir(node, item);
                    j += 1;
                }
            }
        }

        public void LoadTemplate()
        {
            _mgr = new TemplateCofigurationMgr(Path.Combine(AppHelper.AppDir, "template\\Flow\\Configuration.xml"));
            var dirs = _mgr.GetTemplateDirectorys();
            //加载目录
            if (dirs != null)
            {
                // Only the first top-level directory becomes the tree root; later entries of
                // DirList are not added.
                var node = dirs.DirList[0];
                //加根目录
                DirNode rootnode = new DirNode() { NodeName = node.Text, NodeContent = node.Hint };
                Config.Add(rootnode);
                //加孩子目录
                PushDir(rootnode, node);
            }
            _selectNode = null;
            DirNode root = null;
            if (Config.Count > 0)
            {
                root = Config[0];
            }

            // Selecting Nodes[1] matches the child that PushDir marked as selected, so the tree
            // highlight and the loaded templates agree; with fewer than two children nothing is
            // loaded.
            if (root != null && root.Nodes.Count > 1)
            {
                OnSetSelectedItemCommand(root.Nodes[1]);
            }
        }

        public ICommand SetSelectedItemCommand => DelegateCommandFactory.Create<object>(OnSetSelectedItemCommand);
        private void OnSetSelectedItemCommand(object obj)
        {
            var oldNode = _selectNode;
            _selectNode = (DirNode)obj;
            // Reselecting the current node does nothing, so its templates are not reloaded and the
            // chosen template stays.
            if (oldNode != _selectNode)
            {
                TemplateList.Clear();
                RaisePropertiesChanged("TemplateList");
                var list = _mgr.GetElementListByDirText(_selectNode.NodeName);
                if (list != null && list.Count > 0)
                {
                    list.ForEach(p => TemplateList.Add(p));
                    RaisePropertiesChanged("TemplateList");
                    // Opens the directory's first template right away.
                    OnOkCommand(TemplateList[0]);
                }
            }
        }

        public ICommand OkCommand => DelegateCommandFactory.Create<object>(OnOkCommand);
        private void OnOkCommand(object obj)
        {
            var selTemp = (TemplateElement)obj;
            var uri = Path.Combine(AppHelper.AppDir, "template\\Flow\\" + selTemp.Uri);
            var win = new TemplateEditor();
            win.LoadFromFile(uri);
            //选中的步骤
            CurStep = win.GetSelStep();
            CurSelReview = win.GetSelReview();
            // Psmc below joins the first step's activity name with this text, e.g. name A and text
            // T give A(T).
            CurSelStepText = selTemp.Text;
            // A null or empty CurStep gives only the bracketed template text.
            Psmc = CurStep?.FirstOrDefault()?.ActivityName + "(" + selTemp.Text + ")";      
        }

        private List<Activity> CurStep { get; set; }
        public List<Activity> GetSelStep()
        {
            return CurStep;
        }

        public string CurSelStepText
        {
            get => _curSelStepText; set
            {
                _curSelStepText = value;
                RaisePropertiesChanged("CurSelStepText");
            }
        }
        
        public ZbReview CurSelReview { get; set; }

        public string Psmc
        {
            get => _psmc; set
            {
                _psmc = value;
                RaisePropertiesChanged("Psmc");
            }
        }
    }
}
