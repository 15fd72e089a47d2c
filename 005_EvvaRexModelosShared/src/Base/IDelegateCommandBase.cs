using System;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Define un comando al cual se le pasa un metodo para ejecutar cuando se
    /// menciona el método Execute.
    /// </summary>
    public interface IDelegateCommandBase
    {
        /// <summary>
        /// CanExecuteChanged, CanExecute and Execute have the same signatures as in
        /// System.Windows.Input.ICommand. One implementing class can therefore satisfy both
        /// interfaces.
        /// </summary>
        event EventHandler CanExecuteChanged;
        string Caption { get; set; }
        string ImageSource { get; set; }
        int Index { get; set; }

        bool IsBussy { get; set; }

        CommandState CommandState { get; set; }

        void Bussy();

        bool CanExecute(object parameter);

        void Execute(object parameter);

        void NotBussy();

        void RaiseCanExecuteChanged();

        void RaiseCanExecuteChanged(bool expr);
    }
}
