/*
 * Drives the supervisor-authorization dialog by exposing confirm and cancel commands. It
 * re-evaluates whether they can run whenever its own properties or the current request raise
 * PropertyChanged. Request and Ventana are set from outside, normally by the dialog's DataContext
 * handler. On confirm the request goes to the API; a Definido status broadcasts a supervision
 * message and closes the window. Any other status is joined into the request's EstadoValidar, and
 * an exception is shown in a message box, leaving the dialog open.
 */
using System;
using System.Windows;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using System.ComponentModel;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Dialogs
{
    public class SupervisionVM : BaseModel
    {
        #region Fields
        AuthorizeRequest _Request;
        Window _Ventana;
        #endregion

        #region Constructor
        public SupervisionVM()
        {
            DelegarComandos();
            // The commands are created first because this handler calls RefreshCommands, which
            // dereferences both of them.
            PropertyChanged += SupervisionVM_PropertyChanged;
        }

        private void SupervisionVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Request))
            {
                // Listening to each newly assigned request lets a password change re-check whether
                // Confirmar can run.
                Request.PropertyChanged += Request_PropertyChanged;
            }
            // Runs for every property change, including Ventana, which is what enables Cancelar
            // once the window is supplied.
            RefreshCommands();
        }

        private void Request_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshCommands();
        }
        #endregion

        #region Properties
        public AuthorizeRequest Request
        {
            get => _Request;
            set => SetProperty(ref _Request, value);
        }

        public Window Ventana
        {
            get => _Ventana;
            set => SetProperty(ref _Ventana, value);
        }
        #endregion

        #region Commands
        void DelegarComandos()
        {
            ConfirmarCommand = new DelegateCommandBase(ExecuteConfirmar, CanExecuteConfirmar);
            CancelarCommand = new DelegateCommandBase(ExecuteCancelar, CanExecuteCancelar);
        }

        void RefreshCommands()
        {
            ConfirmarCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommandBase CancelarCommand { get; set; }
        public bool CanExecuteCancelar(object p)
        {
            // Cancel is offered only after a window has been handed over.
            return Ventana != null;
        }
        public void ExecuteCancelar(object p)
        {
            Ventana?.Close();
        }

        public DelegateCommandBase ConfirmarCommand { get; set; }
        public bool CanExecuteConfirmar(object p)
        {
            // Confirm needs a request whose password has at least one non-whitespace character;
            // with no request it stays disabled.
            if (Request != null)
                return !Request.SupervisorPassword.IsNullOrEmptyOrWhiteSpace();

            return false;
        }
        /// <summary>
        /// Exceptions from the API call are caught inside, which matters because an async void
        /// method cannot pass them to its caller.
        /// </summary>
        public async void ExecuteConfirmar(object p)
        {
            if (Request != null)
            {
                try
                {
                    TicketStatus status = await ApiFuncs.SuperviseTicketAsync(Request, Request);
                    if (status.IsInState(TicketState.Definido))
                    {
                        // The message is sent with Request.KeyValue as its token, so it is tied to
                        // this particular request.
                        Messenger.Default.Send(new GenericMessage(MessageType.TicketSupervisionado), Request.KeyValue);
                        Ventana?.Close();
                    }
                    else
                    {
                        // The window stays open and the returned status is joined into
                        // EstadoValidar.
                        Request.EstadoValidar.JoinSimple(status);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al autorizar: " + ex.Message);
                }
            }
        }
        #endregion
    }
}
