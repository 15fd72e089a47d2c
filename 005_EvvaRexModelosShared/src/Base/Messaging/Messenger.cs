/*
 * Delivers in-process messages to registered actions by message type and optional token. All
 * registrations share one list, guarded by a lock. Register stores the action's method and, unless
 * the method belongs to the recipient, its target. Every Send overload goes through Deliver, which
 * prunes collected recipients, snapshots the matching registrations under the lock and invokes
 * them after releasing it. The Unregister overloads remove entries by recipient, type, token and
 * action through Remove, which also drops dead entries.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Base.Messaging
{
    /// <summary>
    /// In-process messenger. A recipient registers an action for a message type, optionally under a
    /// token; Send delivers a message to the actions registered for its type and token (a send
    /// without token reaches only registrations without token). Recipients are held weakly, so a
    /// recipient that was collected stops receiving; an action that is a method of the recipient
    /// does not keep it alive.
    /// </summary>
    public class Messenger : IMessenger
    {
        /// <summary>
        /// Lazy creates the single shared instance on the first read of Default.
        /// </summary>
        private static readonly Lazy<Messenger> _default = new Lazy<Messenger>(() => new Messenger());

        private readonly List<Registration> _registrations = new List<Registration>();

        public static Messenger Default => _default.Value;

        public void Register<TMessage>(object recipient, Action<TMessage> action)
        {
            // No token, exact type only, run synchronously, so only sends without a token reach
            // this registration.
            Register(recipient, null, false, action, false);
        }

        public void Register<TMessage>(object recipient, object token, Action<TMessage> action, bool ExecuteAsync = false)
        {
            Register(recipient, token, false, action, ExecuteAsync);
        }

        public void Register<TMessage>(object recipient, bool receiveDerivedMessagesToo, Action<TMessage> action)
        {
            Register(recipient, null, receiveDerivedMessagesToo, action, false);
        }

        public void Register<TMessage>(object recipient, object token, bool receiveDerivedMessagesToo, Action<TMessage> action, bool ExecuteAsync)
        {
            var registration = new Registration
            {
                Recipient = new WeakReference(recipient),
                MessageType = typeof(TMessage),
                Token = token,
                ReceiveDerived = receiveDerivedMessagesToo,
                ExecuteAsync = ExecuteAsync,
                Method = action.Method,
                // A method of the recipient is called on the recipient itself; any other target
                // (a closure, another object) is kept with the registration.
                Target = ReferenceEquals(action.Target, recipient) ? null : action.Target
            };
            // Nothing is deduplicated: registering the same action twice makes it run twice on
            // each matching send.
            lock (_registrations)
                _registrations.Add(registration);
        }

        public void Send<TMessage>(TMessage message)
        {
            Deliver(message, typeof(TMessage), false, null, null);
        }

        public void Send<TMessage, TTarget>(TMessage message)
        {
            // Only recipients that are instances of TTarget receive the message; live recipients
            // of other types are skipped even when type and token match.
            Deliver(message, typeof(TMessage), false, null, typeof(TTarget));
        }

        public void Send<TMessage>(TMessage message, object token)
        {
            // A null token matches only registrations without a token, the same as Send without
            // one, because Equals(null, null) is true.
            Deliver(message, typeof(TMessage), true, token, null);
        }

        /// <summary>
        /// Delivered in this process under msgEvtType as token.
        /// </summary>
        public void Send(GenericMessage message, MessageType msgEvtType, DifundirAOtrasSessiones difundir)
        {
            // The cast to object selects the token overload, so the MessageType value becomes the
            // token and is matched against registered tokens by Equals.
            Send(message, (object)msgEvtType);
        }

        public void Unregister(object recipient)
        {
            Remove(x => x.IsFor(recipient));
        }

        public void Unregister<TMessage>(object recipient)
        {
            Remove(x => x.IsFor(recipient) && x.MessageType == typeof(TMessage));
        }

        public void Unregister<TMessage>(object recipient, object token)
        {
            Remove(x => x.IsFor(recipient) && x.MessageType == typeof(TMessage) && Equals(x.Token, token));
        }

        public void Unregister<TMessage>(object recipient, Action<TMessage> action)
        {
            Remove(x => x.IsFor(recipient) && x.MessageType == typeof(TMessage) && x.Runs(recipient, action));
        }

        public void Unregister<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            Remove(x => x.IsFor(recipient) && x.MessageType == typeof(TMessage) && Equals(x.Token, token) && x.Runs(recipient, action));
        }

        private void Remove(Func<Registration, bool> match)
        {
            // Every removal also drops registrations whose recipient was collected, so dead
            // entries do not pile up between sends.
            lock (_registrations)
                _registrations.RemoveAll(x => match(x) || !x.Recipient.IsAlive);
        }

        private void Deliver(object message, Type messageType, bool withToken, object token, Type targetType)
        {
            List<(Registration registration, object recipient)> targets;
            lock (_registrations)
            {
                // Dead entries are pruned first. Recipient.Target is read once into the snapshot,
                // so a recipient stays strongly held until its action has run.
                _registrations.RemoveAll(x => !x.Recipient.IsAlive);
                targets = _registrations
                    .Where(x => (x.MessageType == messageType || (x.ReceiveDerived && x.MessageType.IsAssignableFrom(messageType)))
                             && (withToken ? Equals(x.Token, token) : x.Token == null))
                    .Select(x => (x, x.Recipient.Target))
                    .Where(x => x.Target != null && (targetType == null || targetType.IsInstanceOfType(x.Target)))
                    .ToList();
            }

            // Actions run outside the lock, so an action may register or unregister without
            // deadlocking. An exception from a synchronous action stops delivery to the remaining
            // targets.
            foreach (var (registration, recipient) in targets)
            {
                if (registration.ExecuteAsync)
                    Task.Run(() => registration.Invoke(recipient, message));
                else
                    registration.Invoke(recipient, message);
            }
        }

        private class Registration
        {
            public WeakReference Recipient;
            public Type MessageType;
            public object Token;
            public bool ReceiveDerived;
            public bool ExecuteAsync;
            public MethodInfo Method;
            public object Target;

            public bool IsFor(object recipient)
            {
                return ReferenceEquals(Recipient.Target, recipient);
            }

            public bool Runs(object recipient, Delegate action)
            {
                // An action owned by the recipient was stored with a null Target, so it matches an
                // action whose target is the recipient, or one with no target. Any other action
                // must share the stored target object.
                return Method == action.Method
                    && (Target == null ? ReferenceEquals(action.Target, recipient) || action.Target == null : ReferenceEquals(Target, action.Target));
            }

            public void Invoke(object recipient, object message)
            {
                try
                {
                    // Static methods get no instance. Otherwise the stored target is used, or else
                    // the live recipient, so methods of the recipient run without the registration
                    // holding it strongly.
                    Method.Invoke(Method.IsStatic ? null : Target ?? recipient, new[] { message });
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    // Rethrows the action's own exception with its original stack trace rather
                    // than the reflection wrapper.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
