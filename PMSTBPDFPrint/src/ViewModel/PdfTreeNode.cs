/*
 * View model for one PDF row in the print tree. It holds the file path, display name, token, one
 * child node, and a selection flag that the print view model reads when choosing which files to
 * batch print or export. Nodes start out selected.
 */
using DevExpress.Mvvm;

namespace PMSTBPDFPrint.ViewModel
{
    public class PdfTreeNode : ViewModelBase
    {
        /// <summary>
        /// Holds a single child node, not a collection. The build-path branch of Init fills it with
        /// a copy of the parent's data.
        /// </summary>
        private PdfTreeNode _pdfTreeNodeList;
        public PdfTreeNode PdfTreeNodeList
        {
            get
            {
                return _pdfTreeNodeList;
            }
            set
            {
                _pdfTreeNodeList = value;
                RaisePropertyChanged("PdfTreeNodeList");
            }
        }

        private string _icon;
        public string Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                RaisePropertiesChanged("Icon");
            }
        }

        public string FileName { get; set; }

        public string NodeName { get; set; }

        public string NodeToken { get; set; }

        public string NodeContent { get; set; }

        private PdfTreeNode _selectNode;
        public PdfTreeNode SelectNode
        {
            get
            {
                return _selectNode;
            }
            set
            {
                if (_selectNode == value)
                    return;
                _selectNode = value;
                RaisePropertiesChanged("SelectNode");
            }
        }

        private bool _isSelected;
        /// <summary>
        /// Only a change from false to true points SelectNode at this node; clearing the flag
        /// leaves SelectNode as it was.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                    if (_isSelected)
                    {
                        SelectNode = this;
                    }
                }
            }
        }

        public PdfTreeNode()
        {
            // Goes through the setter, so every new node starts selected and its SelectNode refers
            // to itself.
            IsSelected = true;
        }
    }
}
