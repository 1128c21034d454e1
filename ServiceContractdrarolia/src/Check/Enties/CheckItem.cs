/*
 * A bindable view-model for one check row. It holds the check's name, its status and result (as
 * CheckStatusEnum and CheckResultEnum values), a token, an integer type, a must flag, a
 * description and an exception message. Every setter stores the value and raises PropertyChanged.
 * Unlike CheckBase, there is no equality guard, so assigning an unchanged value still notifies
 * bound views.
 */
using DevExpress.Mvvm;
using ServiceContract.drarolia.Check.Enum;

namespace ServiceContract.drarolia.Check.Enties
{
    public class CheckItem : ViewModelBase
    {
        private string _checkName;

        private CheckStatusEnum _checkStatus;

        private CheckResultEnum _checkResult;

        private string _checkToken;

        private int _type;

        private int _isMust;

        private string _descrption;

        private string _exceptionInfo;

        /// <summary>
        /// 检查项名称
        /// </summary>
        public string CheckName
        {
            get => _checkName;
            set
            {
                // No comparison with the old value, so repeated identical assignments still
                // trigger a refresh in any bound view.
                _checkName = value;
                RaisePropertyChanged("CheckName");
            }
        }

        /// <summary>
        /// 检查项状态
        /// </summary>
        public CheckStatusEnum CheckStatus
        {
            get => _checkStatus;
            set
            {
                _checkStatus = value;
                // Status and result are separate properties, set independently; nothing here keeps
                // them consistent with each other.
                RaisePropertyChanged("CheckStatus");
            }
        }

        /// <summary>
        /// 检查项结论
        /// </summary>
        public CheckResultEnum CheckResult
        {
            get => _checkResult;
            set
            {
                _checkResult = value;
                RaisePropertyChanged("CheckResult");
            }
        }

        /// <summary>
        /// 检查项标识
        /// </summary>
        public string CheckToken
        {
            get => _checkToken;
            set
            {
                _checkToken = value;
                RaisePropertyChanged("CheckToken");
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type
        {
            get => _type;
            set
            {
                // Type is a plain int with no range check in this class.
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// 是否必要检测项[必要\选择]
        /// </summary>
        public int IsMust
        {
            get => _isMust;
            set
            {
                // IsMust is an int rather than a bool, and this setter accepts any value.
                _isMust = value;
                RaisePropertyChanged("IsMust");
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Descrption
        {
            get => _descrption;
            set
            {
                _descrption = value;
                RaisePropertyChanged("Descrption");
            }
        }

        /// <summary>
        /// 异常消息
        /// </summary>
        public string ExceptionInfo
        {
            get => _exceptionInfo;
            set
            {
                // Only stores the text; setting it does not change CheckStatus or CheckResult.
                _exceptionInfo = value;
                RaisePropertyChanged("ExceptionInfo");
            }
        }
    }
}
