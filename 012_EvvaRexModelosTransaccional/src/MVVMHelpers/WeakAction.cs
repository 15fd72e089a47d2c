using System;
using System.Reflection;
using GalaSoft.MvvmLight.Helpers;

namespace EvvaRex.Modelos.Transaccional.MVVMHelpers
{
    /// <summary>
    /// A class that stores an Action without causing a hard reference
    /// to be created to the Action's owner. The owner can be garbage collected at any time.
    /// </summary>
    public class WeakAction<T> : WeakAction, IExecuteWithObject
    {
        /// <summary>
        /// Static methods have no target, so the delegate itself is kept; it holds no instance and
        /// keeping it strongly does not stop an owner from being collected.
        /// </summary>
        private Action<T> _staticAction;

        public override string MethodName
        {
            get
            {
                if (_staticAction != null)
                {
                    return _staticAction.Method.Name;
                }

                return Method.Name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Action's owner is still alive, or if it was collected
        /// by the Garbage Collector already.
        /// </summary>
        public override bool IsAlive
        {
            get
            {
                // Alive when a static action has no owner reference; otherwise it depends on the
                // owner still existing.
                if (_staticAction == null 
                    && Reference == null)
                {
                    return false;
                }

                if (_staticAction != null)
                {
                    if (Reference != null)
                    {
                        return Reference.IsAlive;
                    }

                    return true;
                }

                return Reference.IsAlive;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakAction" /> class.
        /// </summary>
        /// <param name="action">The action that will be associated to this instance.</param>
        public WeakAction(Action<T> action)
            : this(action == null ? null : action.Target, action)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakAction" /> class.
        /// </summary>
        /// <param name="target">The action's owner.</param>
        /// <param name="action">The action that will be associated to this instance.</param>
        public WeakAction(object target, Action<T> action)
        {
            // Throws NullReferenceException when action is null, because the chained constructor
            // passes null through.
            if (action.GetMethodInfo().IsStatic)
            {
                _staticAction = action;

                if (target != null)
                {
                    // Keep a reference to the target to control the
                    // WeakAction's lifetime.
                    Reference = new WeakReference(target);
                }

                return;
            }

            // Instance methods are stored as MethodInfo plus weak references, so the delegate's
            // target can be collected.
            Method = action.GetMethodInfo();
            ActionReference = new WeakReference(action.Target);
            Reference = new WeakReference(target);
        }

        /// <summary>
        /// Executes the action. This only happens if the action's owner
        /// is still alive.
        /// </summary>
        public void Execute()
        {
            // Passes default(T), which is null for reference types and zero for value types.
            Execute(default(T));
        }

        /// <summary>
        /// Executes the action with a parameter. This only happens if the action's owner
        /// is still alive. The parameter is of type T.
        /// </summary>
        /// <param name="parameter">A parameter to be passed to the action. Type T.</param>
        public void Execute(T parameter)
        {
            if (_staticAction != null)
            {
                _staticAction(parameter);

                return;
            }

            // The target is read once into a local, which holds it strongly so it cannot be
            // collected between the alive check and the call.
            var actionTarget = ActionTarget;

            if (IsAlive)
            {
                if (Method != null
                    && ActionReference != null
                    && actionTarget != null)
                {
                    // Invoking through reflection wraps any exception the method throws in a
                    // TargetInvocationException.
                    Method.Invoke(actionTarget, new object[] {parameter});

                    return;
                }
            }
        }

        /// <summary>
        /// Executes the action with a parameter. This only happens if the action's owner
        /// is still alive. The parameter is of type T and must be passed as an object.
        /// </summary>
        /// <param name="parameter">A parameter to be passed to the action. Type T, passed as an object.</param>
        public void ExecuteWithObject(object parameter)
        {
            // ReSharper disable once CSharpWarnings::CS0252
            var finalParameter = (T) parameter;
            Execute(finalParameter);
        }

        /// <summary>
        /// Hides the base method rather than overriding it, so the static delegate is cleared only
        /// when called through a WeakAction&lt;T&gt; reference.
        /// </summary>
        public new void MarkForDeletion()
        {
            _staticAction = null;
            base.MarkForDeletion();
       }
    }
}
