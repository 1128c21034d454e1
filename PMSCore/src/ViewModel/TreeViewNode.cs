/*
 * Node of a folder-style tree view, holding child nodes in Nodes. Selecting or deselecting a node
 * switches its icon between the open and closed folder images, except for nodes whose ParentId is
 * -1. A node that becomes selected stores itself in its own SelectNode.
 */
using System.Collections.Generic;
using DevExpress.Mvvm;
namespace PMSCore.ViewModel
{
    public class TreeViewNode : ViewModelBase
    {
        public TreeViewNode()
        {
            Nodes = new List<TreeViewNode>();
            // The default ParentId of 0 means new nodes get the icon swap; only nodes set to -1
            // keep their PicPath when selected.
            ParentId = 0;
        }
        public List<TreeViewNode> Nodes { get; set; }
        public int Id { get; set; }
        public int ParentId { get; set; }

        public string Text { get; set;}
        public string Hint { get; set; }
        public string DisplayName { get; set; }


        private string _picPath;
        public string PicPath
        {
            get => _picPath;
            set
            {
                if (_picPath == value) return;
                _picPath = value;
                RaisePropertiesChanged("PicPath");
            }
        }

        private TreeViewNode _selectNode;
        public TreeViewNode SelectNode
        {
            get => _selectNode;
            set
            {
                if (_selectNode == value) return;
                _selectNode = value;
                RaisePropertiesChanged("SelectNode");
            }
        }

        private bool _isSelected;

        /// <summary>
        /// Order matters: IsSelected is raised first, then the icon is updated, and SelectNode is
        /// set only on selection. Deselecting never clears SelectNode.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                if (ParentId != -1)
                    PicPath = "pack://application:,,,/PMSCore;component/Image/" + (_isSelected ? "FloderOpen" : "FloderClose") + ".bmp";

                if (!_isSelected) return;
                SelectNode = this;
            }
        }

    }
}
