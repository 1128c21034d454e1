// Stand-in for DevExpress's MVVM library: the message bus between view models.
using System;

namespace DevExpress.Mvvm
{
    public interface IMessenger
    {
        void Register<TMessage>(object recipient, Action<TMessage> action);

        void Send<TMessage>(TMessage message);

        void Unregister<TMessage>(object recipient, Action<TMessage> action);
    }
}
