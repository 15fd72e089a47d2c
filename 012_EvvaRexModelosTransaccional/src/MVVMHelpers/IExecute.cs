namespace EvvaRex.Modelos.Transaccional.MVVMHelpers
{
    /// <summary>
    /// Interface for the weak action with an object parameter.
    /// </summary>
    // ReSharper disable once CSharpWarnings::CS1591
    public interface IExecuteWithObject
    {
        /// <summary>
        /// The owner the weak delegate is tied to, used to find its registrations.
        /// </summary>
        object Target { get; }

        void ExecuteWithObject(object parameter);
        /// <summary>
        /// Clears the references so the registration is dropped and never executed again.
        /// </summary>
        void MarkForDeletion();
    }

    /// <summary>
    /// Interface to the weak function
    /// </summary>
    public interface IExecuteWithObjectAndResult
    {
        /// <summary>
        /// Returns the result boxed as object; a value-type result arrives boxed.
        /// </summary>
        object ExecuteWithObject(object parameter);
    }
}
