/*
 * Holds one editable row of personnel data for a grid: name, sex, age, ID, title, certificate,
 * specialty, payment dates and similar fields, each raising a change notification when set. Every
 * string setter except CertificationMaterials strips ASCII control characters through
 * PurifyString. Name and PositionName also drop the characters removed by the path filter, then
 * signal ClearMaterials when their cleaned value changes. The position can also be chosen through
 * ComboBoxSelectedItem, a StationCollection item, which sets the position text and toggles Ztstas.
 * GetHintName and GetCertificationMaterialsName build names from these values.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using DevExpress.Mvvm;
using PMSTBZiXinBiao.DataHelper;
using PMSTBZiXinBiao.Services;

namespace PMSTBZiXinBiao.SocialSecurity.Model
{
    public class CreSocialSecurityDataOrigin : ViewModelBase
    {
        private bool _ztsta;
        private bool _ztstas;
        private ObservableCollection<StationCollection> _stationCollection;

        /// <summary>
        /// Fields start empty rather than null, so getters return empty text until a value is set.
        /// </summary>
        private string _name = string.Empty;
        private string _personalSex = string.Empty;
        private string _personalAge = string.Empty;
        private string _positionName = string.Empty;
        private string _personalId = string.Empty;
        private string _positionalTitles = string.Empty;
        private string _certificateName = string.Empty;
        private string _level = string.Empty;
        private string _certificateNo = string.Empty;
        private string _special = string.Empty;
        private string _specialYears = string.Empty;
        private string _attendanceRate = string.Empty;
        private string _certificationMaterials = string.Empty;
        private string _paymentStartDate = string.Empty;
        private string _paymentEndDate = string.Empty;
        private string _workDate = string.Empty;

        public int Idx { get; set; }//目的是为了获取datagrid行号

        private string _projTeamId = string.Empty;

        /// <summary>
        /// Removes code points U+0000 to U+001F, such as tab, CR and LF. A null input makes
        /// Regex.Replace throw ArgumentNullException, so setters that call this need a non-null
        /// value.
        /// </summary>
        private static string PurifyString(string dirtyString)
        {
            return Regex.Replace(dirtyString, @"[\u0000-\u001F]", string.Empty);
        }

        private static string RemoveCharNotAllInWindowsFilePath(string dirtyString)
        {
            // The set also contains a space, so spaces vanish too: "Site A/B" becomes "SiteAB".
            return Regex.Replace(dirtyString, @"[\\/:*?"" <>|]", string.Empty);
        }

        public bool Ztsta
        {
            get => _ztsta;
            set
            {
                _ztsta = value;
                RaisePropertiesChanged("Ztsta");
            }
        }

        public bool Ztstas
        {
            get => _ztstas;
            set
            {
                _ztstas = value;
                RaisePropertiesChanged("Ztstas");
            }
        }

        public ObservableCollection<StationCollection> StationCollection
        {
            get => _stationCollection;
            set
            {
                _stationCollection = value;
                RaisePropertiesChanged("StationCollection");
            }
        }

        public StationCollection ComboBoxSelectedItem
        {
            get => _comboboxSelectedItem;
            set
            {
                _comboboxSelectedItem = value;
                // The position text is taken straight from value.Name, without the cleaning and
                // ClearMaterials signal that the PositionName setter applies; value must not be
                // null.
                _positionName = value.Name;
                // Ztstas is true only for PbPostType.Type99 and false for any other type.
                if (value.GwType.Equals(PbPostType.Type99))
                {
                    Ztstas = true;
                    RaisePropertiesChanged("Ztstas");
                }
                else
                {
                    Ztstas = false;
                    RaisePropertiesChanged("Ztstas");
                }
                RaisePropertiesChanged("PositionName");
                RaisePropertiesChanged("ComboBoxSelectedItem");
            }
        }

        public string ProjTeamID
        {
            get => _projTeamId;
            set
            {
                // SetProperty stores the cleaned value and raises the change only when it differs
                // from the current one.
                SetProperty(ref _projTeamId, PurifyString(value), "ProjTeamID");
            }
        }

        public string PositionName
        {
            get => _positionName;
            set
            {
                // The old value is compared with the cleaned new one: old "AB" and new "A B" clean
                // to the same text, so ClearMaterials is not raised.
                var old = _positionName ?? string.Empty;

                _positionName = RemoveCharNotAllInWindowsFilePath(PurifyString(value));
                RaisePropertiesChanged("PositionName");

                // 资材清零
                if (!old.Equals(_positionName ?? string.Empty))
                {
                    // Re-setting an equal value raises PositionName but not ClearMaterials.
                    RaisePropertiesChanged("ClearMaterials");
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                var old = _name ?? string.Empty;

                _name = RemoveCharNotAllInWindowsFilePath(PurifyString(value));
                RaisePropertiesChanged("Name");

                // 资材清零
                if (!old.Equals(_name ?? string.Empty))
                {
                    RaisePropertiesChanged("ClearMaterials");
                }
            }
        }

        public string PersonalSex
        {
            get => _personalSex;
            set
            {
                _personalSex = PurifyString(value);
                RaisePropertiesChanged("PersonalSex");
            }
        }

        public string PersonalAge
        {
            get => _personalAge;
            set
            {
                _personalAge = PurifyString(value);
                RaisePropertiesChanged("PersonalAge");
            }
        }

        public string PersonalID
        {
            get => _personalId;
            set
            {
                _personalId = PurifyString(value);
                RaisePropertiesChanged("PersonalID");
            }
        }

        public string PositionalTitles
        {
            get => _positionalTitles;
            set
            {
                _positionalTitles = PurifyString(value);
                RaisePropertiesChanged("PositionalTitles");
            }
        }

        public string CertificateName
        {
            get => _certificateName;
            set
            {
                _certificateName = PurifyString(value);
                RaisePropertiesChanged("CertificateName");
            }
        }

        public string Level
        {
            get => _level;
            set
            {
                _level = PurifyString(value);
                RaisePropertiesChanged("Level");
            }
        }

        public string CertificateNum
        {
            get => _certificateNo;
            set
            {
                _certificateNo = PurifyString(value);
                // The notification uses the property name CertificateNum, not the field name,
                // because bindings listen by property name.
                RaisePropertiesChanged("CertificateNum");
            }
        }

        public string Special
        {
            get => _special;
            set
            {
                _special = PurifyString(value);
                RaisePropertiesChanged("Special");
            }
        }

        /// <summary>
        /// The string passed to RaisePropertiesChanged must match this property name exactly, or
        /// bound views miss the update.
        /// </summary>
        public string SpecialYeas
        {
            get => _specialYears;
            set
            {
                _specialYears = PurifyString(value);
                RaisePropertiesChanged("SpecialYeas");
            }
        }

        public string PaymentStartDate
        {
            get => _paymentStartDate;
            set
            {
                _paymentStartDate = PurifyString(value);
                RaisePropertiesChanged("PaymentStartDate");
            }
        }

        public string PaymentEndDate
        {
            get => _paymentEndDate;
            set
            {
                _paymentEndDate = PurifyString(value);
                RaisePropertiesChanged("PaymentEndDate");
            }
        }

        public string WorkDate
        {
            get => _workDate;
            set
            {
                _workDate = PurifyString(value);
                RaisePropertiesChanged("WorkDate");
            }
        }

        public string AttendanceRate
        {
            get => _attendanceRate;
            set
            {
                _attendanceRate = PurifyString(value);
                RaisePropertiesChanged("AttendanceRate");
            }
        }

        public string CertificationMaterials
        {
            get => _certificationMaterials;
            set
            {
                // Stored as given, without PurifyString, so control characters and null are kept.
                _certificationMaterials = value;
                this.RaisePropertiesChanged("CertificationMaterials");
            }
        }

        public string GetCertificationMaterialsName()
        {
            // Example: PositionName "Engineer" and Name "Li" give "EngineerLi证明材料"; a position set
            // through ComboBoxSelectedItem enters uncleaned.
            return this.PositionName + this.Name + "证明材料";
        }

        public string GetHintName()
        {
            // Falls back in order: name, position text, the selected station's GetName, then the
            // row label. For example, all values empty with Idx 3 gives "第3行".
            if (!string.IsNullOrEmpty(_name))
            {
                return _name;
            }
            else if (!string.IsNullOrEmpty(_positionName))
            {
                return _positionName;
            }
            else
            {
                var sc = this._comboboxSelectedItem;

                var names = sc?.GetName();

                if (sc != null && !string.IsNullOrEmpty(names))
                {
                    return names;
                }
                else
                {
                    // Idx is used as it stands, so a row whose Idx was never set shows "第0行".
                    return string.Format("第{0}行", Idx);
                }
            }
        }

        /// <summary>
        /// Backs ComboBoxSelectedItem and is read directly by GetHintName; it stays null until an
        /// item is chosen.
        /// </summary>
        private StationCollection _comboboxSelectedItem;
    }
}
