/*
 * A bindable base for check rows built on DevExpress ViewModelBase. It holds four strings: Code,
 * Name, TendValue and StdValue. Each setter raises PropertyChanged only when the new value differs
 * from the stored one.
 */
using DevExpress.Mvvm;

namespace ServiceContract.drarolia.Check.Enties
{
    public class CheckBase : ViewModelBase
    {
        private string _code;

        private string _name;

        private string _tendValue;

        private string _stdValue;

        /// <summary>
        /// 校验编码
        /// </summary>
        public string Code
        {
            get => _code;
            set
            {
                // String == compares contents, so assigning an equal string, or null over null,
                // returns early and raises no notification.
                if (_code == value) return;
                _code = value;
                // The literal must match the property name exactly, or bound views will not
                // refresh when it changes.
                RaisePropertyChanged("Code");
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// 投标人名称
        /// </summary>
        public string TendValue
        {
            get => _tendValue;
            set
            {
                if (_tendValue == value) return;
                _tendValue = value;
                RaisePropertyChanged("TendValue");
            }
        }

        /// <summary>
        /// 标准值
        /// </summary>
        public string StdValue
        {
            get => _stdValue;
            set
            {
                if (_stdValue == value) return;
                _stdValue = value;
                RaisePropertyChanged("StdValue");
            }
        }
    }
}
