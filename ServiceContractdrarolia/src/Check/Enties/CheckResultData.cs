/*
 * Extends CheckBase with CheckName and CheckDesc. Like the inherited properties, both raise
 * PropertyChanged only when the value actually changes.
 */
using DevExpress.Mvvm;

namespace ServiceContract.drarolia.Check.Enties
{
    public class CheckResultData : CheckBase
    {
        private string _checkName;

        private string _checkDesc;

        /// <summary>
        /// 检查项名称
        /// </summary>
        public string CheckName
        {
            get => _checkName;
            set
            {
                // Equal strings, including null over null, return early without notifying.
                if (_checkName == value) return;
                _checkName = value;
                RaisePropertyChanged("CheckName");
            }
        }

        /// <summary>
        /// 检查描述
        /// </summary>
        public string CheckDesc
        {
            get => _checkDesc;
            set
            {
                // Same guard as CheckName: only a different string updates the field and notifies.
                if (_checkDesc == value) return;
                _checkDesc = value;
                RaisePropertyChanged("CheckDesc");
            }
        }
    }
}
