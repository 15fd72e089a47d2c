using System;
using System.Reflection;
using GalaSoft.MvvmLight.Helpers;

namespace EvvaRex.Modelos.Transaccional.MVVMHelpers
{
    /// <summary>
    /// A class that stores a Func without causing a hard reference
    /// to be created to the Func's owner. The owner can be garbage collected at any time.
    /// </summary>
    /// <typeparam name="TResult">The type of the Func's return value.</typeparam>
    public class WeakFunc<T, TResult> : WeakFunc<TResult>, IExecuteWithObjectAndResult
    {
        /// <summary>
        /// Static methods need no target, so the delegate is kept directly; keeping it does not pin
        /// any instance.
        /// </summary>
        private Func<T, TResult> _staticFunc;

        public override string MethodName
        {
            get
            {
                if (_staticFunc != null)
                {
                    return _staticFunc.Method.Name;
                }

                return Method.Name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Func's owner is still alive, or if it was collected
        /// by the Garbage Collector already.
        /// </summary>
        public override bool IsAlive
        {
            get
            {
                // Alive when a static func has no owner reference; otherwise it depends on the
                // owner still existing.
                if (_staticFunc == null
                    && Reference == null)
                {
                    return false;
                }

                if (_staticFunc != null)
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
        /// Initializes a new instance of the <see cref="WeakFunc" /> class.
        /// </summary>
        /// <param name="func">The Func that will be associated to this instance.</param>
        public WeakFunc(Func<T, TResult> func)
            : this(func == null ? null : func.Target, func)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakFunc" /> class.
        /// </summary>
        /// <param name="target">The Func's owner.</param>
        /// <param name="func">The Func that will be associated to this instance.</param>
        public WeakFunc(object target, Func<T, TResult> func)
        {
            // Throws NullReferenceException when func is null, since the single-argument
            // constructor forwards null.
            if (func.GetMethodInfo().IsStatic)
            {
                _staticFunc = func;

                if (target != null)
                {
                    // Keep a reference to the target to control the
                    // WeakAction's lifetime.
                    Reference = new WeakReference(target);
                }

                return;
            }

            // For instance methods only MethodInfo and weak references are kept, so holding this
            // object never pins the target.
            Method = func.GetMethodInfo();
            FuncReference = new WeakReference(func.Target);
            Reference = new WeakReference(target);
        }

        /// <summary>
        /// Executes the action. This only happens if the Func's owner
        /// is still alive.
        /// </summary>
        public TResult Execute()
        {
            return Execute(default(T));
        }

        /// <summary>
        /// Executes the action with a parameter. This only happens if the Func's owner
        /// is still alive. The parameter is of type T.
        /// </summary>
        /// <param name="parameter">A parameter to be passed to the action. Type T.</param>
        /// <returns>The result of the executed Func.</returns>
        public TResult Execute(T parameter)
        {
            if (_staticFunc != null)
            {
                return _staticFunc(parameter);
            }

            // Copied to a local first so the target stays reachable from the alive check through
            // the call.
            var funcTarget = FuncTarget;

            if (IsAlive)
            {
                if (Method != null
                    && FuncReference != null
                    && funcTarget != null)
                {
                    // The cast fails if the reflected call returns null while TResult is a
                    // non-nullable value type.
                    return (TResult) Method.Invoke(funcTarget, new object[] {parameter});
                }
            }

            // A collected owner or incomplete state gives default(TResult), so a default result is
            // indistinguishable from a real one.
            return default(TResult);
        }

        /// <summary>
        /// Executes the action with a parameter. This only happens if the Func's owner
        /// is still alive. The parameter is of type T and must be passed as an object.
        /// The Func's return type TResult must be passed as an object and is returned as well.
        /// </summary>
        /// <param name="parameter">A parameter to be passed to the action. Type T, but as an object.</param>
        /// <returns>The result of the executed Func. Type TResult, but as an object.</returns>
        public object ExecuteWithObject(object parameter)
        {
            // ReSharper disable CSharpWarnings::CS0252
            var finalParameter = (T) parameter;
            return Execute(finalParameter);
        }

        /// <summary>
        /// Declared with new, not override, so calls through a base-type reference skip clearing
        /// the static delegate.
        /// </summary>
        public new void MarkForDeletion()
        {
            _staticFunc = null;
            base.MarkForDeletion();
       }
    }
}
