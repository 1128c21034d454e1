/*
 * Progress notifier whose Total, Value and Message raise PropertyChanged on every set, even when
 * the value is unchanged. Start resets Value to 0 and clears Message. Advance adds work without
 * capping at Total and replaces Message, with the default clearing it. Complete snaps Value to
 * Total, and Cancel only replaces Message. Example: Start(10), then Advance(4) and Advance(8),
 * leaves Value at 12 until Complete sets it to 10.
 */
using DevExpress.Mvvm;

namespace ServiceContract.drarolia.Check
{
    /// <summary>
    /// 进度通知：Total、Value、Message 可绑定到进度条
    /// </summary>
    public class DefaultAsynNotify : ViewModelBase, IAsynNotify
    {
        private double _total;
        private double _value;
        private string _message;

        public double Total
        {
            get => _total;
            set { _total = value; RaisePropertyChanged("Total"); }
        }

        public double Value
        {
            get => _value;
            set { _value = value; RaisePropertyChanged("Value"); }
        }

        public string Message
        {
            get => _message;
            set { _message = value; RaisePropertyChanged("Message"); }
        }

        public void Start(double total)
        {
            Total = total;
            Value = 0;
            Message = string.Empty;
        }

        public void Advance(double work, string message = "")
        {
            Value = Value + work;
            Message = message;
        }

        /// <summary>
        /// 完成后进度停在总工作量
        /// </summary>
        public void Complete()
        {
            Value = Total;
        }

        /// <summary>
        /// 取消只记下消息，进度保持原值
        /// </summary>
        public void Cancel(string message)
        {
            Message = message;
        }
    }
}
