/*
 * Represents one position option for a combo box, with display name, PbPostType, token, name and
 * status flag, each raising a change notification on set. GetName returns Name, or ComboName when
 * Name is null or empty.
 */
using DevExpress.Mvvm;
using PMSTBZiXinBiao.DataHelper;

namespace PMSTBZiXinBiao.SocialSecurity.Model
{
    public class StationCollection : ViewModelBase
    {
        private string _comboName;
        private PbPostType _gwtype;
        private string _token;
        private string _name;
        private bool _statusbar;

        public string ComboName
        {
            get => _comboName;
            set
            {
                _comboName = value;
                RaisePropertiesChanged("ComboName");
            }
        }

        public PbPostType GwType
        {
            get => _gwtype;
            set
            {
                _gwtype = value;
                RaisePropertiesChanged("GwType");
            }
        }

        public string Token
        {
            get => _token;
            set
            {
                _token = value;
                RaisePropertiesChanged("Token");
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertiesChanged("Name");
            }
        }

        public bool StatusBar
        {
            get => _statusbar;
            set
            {
                _statusbar = value;
                RaisePropertiesChanged("StatusBar");
            }
        }

        public string GetName()
        {
            // Example: an empty Name and ComboName "Foreman" give "Foreman"; if both are empty,
            // ComboName is returned as it is, empty or null.
            return string.IsNullOrEmpty(_name) ? _comboName : _name;
        }
    }
}
