// Stand-in for DevExpress's MVVM library: the process-wide message bus.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Keeps every registration (strongly) until it is unregistered. A message goes to each
    /// registration whose message type is the sent type or one of its bases, in the order of
    /// registration.
    /// </summary>
    public class Messenger : IMessenger
    {
        public static IMessenger Default { get; } = new Messenger();

        private readonly List<Registration> _registrations = new List<Registration>();

        public void Register<TMessage>(object recipient, Action<TMessage> action)
        {
            lock (_registrations)
                _registrations.Add(new Registration(recipient, typeof(TMessage), action, m => action((TMessage)m)));
        }

        public void Send<TMessage>(TMessage message)
        {
            Registration[] targets;
            lock (_registrations)
                targets = _registrations.Where(r => r.MessageType.IsAssignableFrom(typeof(TMessage))).ToArray();
            // Handlers may register or unregister while the message is delivered.
            foreach (Registration registration in targets)
                registration.Deliver(message);
        }

        public void Unregister<TMessage>(object recipient, Action<TMessage> action)
        {
            lock (_registrations)
                _registrations.RemoveAll(r => r.Recipient == recipient && r.MessageType == typeof(TMessage)
                                              && Equals(r.Action, action));
        }

        private sealed class Registration
        {
            public Registration(object recipient, Type messageType, Delegate action, Action<object> deliver)
            {
                Recipient = recipient;
                MessageType = messageType;
                Action = action;
                Deliver = deliver;
            }

            public object Recipient { get; }
            public Type MessageType { get; }
            public Delegate Action { get; }
            public Action<object> Deliver { get; }
        }
    }
}
