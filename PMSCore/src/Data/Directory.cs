/*
 * Top-level container for the left navigation tree, shaped for XmlSerializer: Token, Text and
 * DisplayName map to XML attributes, and the child LeftTreeView nodes map to a "Nodes" element
 * holding "Node" items.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Effects;
using DevExpress.Mvvm;

namespace PMSCore.Data
{
    [Serializable]
    public class Directory
    {
        /// <summary>
        /// No initializer, so Nodes stays null until it is assigned or deserialized, unlike
        /// LeftTreeView, whose node list starts empty.
        /// </summary>
        private ObservableCollection<LeftTreeView> _nodes;
        private string _token;
        private string _text;
        private string _displayName;


        [System.Xml.Serialization.XmlArray("Nodes")]
        [System.Xml.Serialization.XmlArrayItem("Node", IsNullable = false)]
        public ObservableCollection<LeftTreeView> Nodes
        {
            get { return _nodes; }
            // Setters here only store the value and raise no change notification, so bound UI does
            // not see later reassignments.
            set
            {
                _nodes = value;
                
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
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
               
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

    }
}
