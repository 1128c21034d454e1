/*
 * One node of the left navigation tree, shaped for XmlSerializer as nested "Node" elements and
 * bound to WPF through DevExpress ViewModelBase. Most properties are plain XML attributes whose
 * setters raise no change notification; only IsInputFile and Offset notify bindings. Isfolder is
 * derived from the child count. Token is the value MyDataTemplateSelector checks to choose a
 * node's template.
 */
using System;
using System.Collections.ObjectModel;
using DevExpress.Mvvm;


namespace PMSCore.Data
{
    [Serializable]
    public class LeftTreeView:ViewModelBase
    {
        /// <summary>
        /// Starts empty so a node built in code can take children at once; Nodes can still become
        /// null if a caller assigns null, which Isfolder tolerates.
        /// </summary>
        private ObservableCollection<LeftTreeView> _nodes = new ObservableCollection<LeftTreeView>();
        private bool _isInputFile;
        private string _token;
        private string _resmage;
        private string _hint;
        private string _ref;
        private string _offset;
        private string _moduleRef;
        private string _displayName;
        private string _text;

        [System.Xml.Serialization.XmlArray("Nodes")]
        [System.Xml.Serialization.XmlArrayItem("Node", IsNullable = false)]
        public ObservableCollection<LeftTreeView> Nodes
        {
            get { return _nodes; }
            set { _nodes = value; }
        }

        /// <summary>
        /// Derived, not stored: true only with at least one child, so zero children or null Nodes
        /// give false. It raises no change event, so adding children does not refresh bindings to
        /// it.
        /// </summary>
        public bool Isfolder
        {
            get
            {
                if (Nodes?.Count>0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Carries no XmlAttribute, so XmlSerializer writes it as a child element rather than an
        /// attribute.
        /// </summary>
        public bool IsInputFile
        {
            get { return _isInputFile; }
            set
            {
                _isInputFile = value; 
                RaisePropertyChanged("IsInputFile");
            }
        } 

        [System.Xml.Serialization.XmlAttribute]
        public string Token
        {
            get { return _token; }
            set
            {
                _token = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Resmage
        {
            get { return _resmage; }
            set
            {
                _resmage = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Hint
        {
            get { return _hint; }
            set
            {
                _hint = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Ref
        {
            get { return _ref; }
            set
            {
                _ref = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                // Offset is kept as text and, unlike the other attribute properties, tells
                // bindings when it changes.
                RaisePropertyChanged("Offset");
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ModuleRef
        {
            get { return _moduleRef; }
            set
            {
                _moduleRef = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Text
        {
            get { return _text; }
            set
            {
                _text =  value;
            }
        }
    }
}
