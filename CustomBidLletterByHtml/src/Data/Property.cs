/*
 * Describes one configurable item: Name, Attribute and Value are saved to and loaded from XML as
 * attributes, while IsNeed and Hint exist only at run time. Each setter stores the new value and
 * then raises a change notification through the DevExpress ViewModelBase, so bound views refresh.
 */
using DevExpress.Mvvm;
using System.Xml.Serialization;

namespace CustomBidLletterByHtml.Data
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "Property")]
    [System.Serializable]
    public class Property : ViewModelBase
    {
        private string _name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set
            {
                this._name = value;
                // The notification fires on every assignment, even when the value is unchanged.
                RaisePropertiesChanged("Name");
            }
        }

        private string _attribute;
        [XmlAttribute("Attribute")]
        public string Attribute
        {
            get { return _attribute; }
            set
            {
                this._attribute = value;
                RaisePropertiesChanged("Attribute");
            }
        }

        private string _value;
        [XmlAttribute("Value")]
        public string Value
        {
            get { return _value; }
            set
            {
                this._value = value;
                RaisePropertiesChanged("Value");
            }
        }

        private bool _isNeed;
        /// <summary>
        /// XmlIgnore keeps this flag out of the saved file, so after loading it stays false until
        /// code sets it.
        /// </summary>
        [XmlIgnore]
        public bool IsNeed  
        {
            get { return _isNeed; }
            set
            {
                this._isNeed = value;
                RaisePropertiesChanged("IsNeed");
            }
        }

        private string _hint;
        [XmlIgnore]
        public string Hint
        {
            get { return _hint; }
            set
            {
                this._hint = value;
                RaisePropertiesChanged("Hint");
            }
        }


    }
}
