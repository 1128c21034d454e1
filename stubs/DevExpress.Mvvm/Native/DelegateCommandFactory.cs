// Stand-in for DevExpress's MVVM library: shorthand for making commands.
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm.Native
{
    public static class DelegateCommandFactory
    {
        public static ICommand Create(Action execute) => new DelegateCommand(execute);

        public static ICommand Create<T>(Action<T> execute) => new DelegateCommand<T>(execute);
    }
}
