/*
 * Extends the EvvaRexBase view-model with save, print, add, delete, refresh, process, begin-edit
 * and selection-change commands. Each command is a DelegateCommandBase that pairs a virtual action
 * with a virtual can-execute check, so a subclass enables or implements one command by overriding
 * that pair. The command properties stay null until DelegateCommands runs. The EvvaRexBase
 * constructor does not call it, so the owning code must call it before the commands are bound. The
 * defaults differ: delete, process and refresh are enabled, save depends on its parameter, and the
 * rest are disabled.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Windows;
using System.Windows.Input;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Adds the standard toolbar commands to EvvaRexBase. Every action shows a not-implemented
    /// message until a subclass overrides it.
    /// </summary>
    public class EvvaRexBaseCommands : EvvaRexBase
    {
        public override void DelegateCommands()
        {
            // Runs first so the exit and help commands from EvvaRexBase are created too; an
            // override that skips the base call leaves them null.
            base.DelegateCommands();
            _ICommandEvvaRexAdd = new DelegateCommandBase(EvvaRexAdd, canExecuteAdd);
            _ICommandEvvaRexDelete = new DelegateCommandBase(EvvaRexDelete, canExecuteDelete);
            SaveCommand = new DelegateCommandBase(ExecuteSave, CanExecuteSave);
            _ICommandEvvaRexRefresh = new DelegateCommandBase(EvvaRexRefresh, canExecuteRefresh);
            PrintCommand = new DelegateCommandBase(ExecutePrint, CanExecutePrint);
            _ICommandEvvaRexProccess = new DelegateCommandBase(EvvaRexProccess, canExecuteProccess);
            _ICommandEvvaRexBeginEdit = new DelegateCommandBase(EvvaRexBeginEdit, canExecuteBeginEdit);
            _ICommandEvvaRexSelectionChange = new DelegateCommandBase(EvvaRexSelectionChange, canExecuteSelectionChange);
        }

        public ICommand SaveCommand { get; set; }
        /// <summary>
        /// Save is enabled only when the command receives a parameter, so a binding with a null
        /// CommandParameter keeps it disabled.
        /// </summary>
        public virtual Boolean CanExecuteSave(object parameter)
        {
            return parameter != null;
        }

        public virtual void ExecuteSave(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public ICommand PrintCommand { get; set; }
        /// <summary>
        /// Print stays disabled unless this check is overridden, like Help in EvvaRexBase.
        /// </summary>
        public virtual Boolean CanExecutePrint(object parameter)
        {
            return false;
        }

        public virtual void ExecutePrint(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public ICommand _ICommandEvvaRexDelete { get; set; }
        public ICommand _ICommandEvvaRexAdd { get; set; }
        public ICommand _ICommandEvvaRexRefresh { get; set; }
        public ICommand _ICommandEvvaRexProccess { get; set; }
        public ICommand _ICommandEvvaRexBeginEdit { get; set; }
        public ICommand _ICommandEvvaRexSelectionChange { get; set; }

        /// <summary>
        /// Add, begin-edit and selection-change default to disabled, so their placeholder actions
        /// cannot run unless the matching check is overridden.
        /// </summary>
        public virtual Boolean canExecuteAdd(object parameter)
        {
            return false;
        }

        /// <summary>
        /// Delete, process and refresh default to enabled, so unless the action is also overridden
        /// the user gets the not-implemented message box.
        /// </summary>
        public virtual Boolean canExecuteDelete(object parameter)
        {
            return true;
        }

        public virtual Boolean canExecuteProccess(object parameter)
        {
            return true;
        }

        public virtual Boolean canExecuteRefresh(object parameter)
        {
            return true;
        }

        public virtual Boolean canExecuteBeginEdit(object parameter)
        {
            return false;
        }

        public virtual Boolean canExecuteSelectionChange(object parameter)
        {
            return false;
        }

        public virtual void EvvaRexAdd(object p) {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public virtual void EvvaRexDelete(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public virtual void EvvaRexProccess(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public virtual void EvvaRexRefresh(object p)
        { 
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public virtual void EvvaRexBeginEdit(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }

        public virtual void EvvaRexSelectionChange(object p)
        {
            MessageBox.Show(String.Format("{0} {1}", Errores.SinImplementar, Errores.PregunteASoporte));
        }
    }
}
