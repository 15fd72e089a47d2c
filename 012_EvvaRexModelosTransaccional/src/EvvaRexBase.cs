using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Base view model for windows. It holds window metadata, status, the exit and help commands,
    /// and the alert workflow that reports issues to the user.
    /// </summary>
    public class EvvaRexBase : EvvaRexViewModelBase
    {
        public String Title { get; set; }
        public Int32 WindowHeight { get; set; }
        public Int32 WindowWidth { get; set; }

        private String _Status;
        /// <summary>
        /// Mensaje de estado.
        /// </summary>
        public String Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        /// <summary>
        /// One flag per allowed status; the array's length and order are set by whoever assigns it.
        /// </summary>
        private Boolean[] _IsAllowedStatus;
        public Boolean[] IsAllowedStatus
        {
            get { return _IsAllowedStatus; }
            set { SetProperty(ref _IsAllowedStatus, value); }
        }

        public DelegateCommandBase _ICommandEvvaRexExit { get; set; }
        public DelegateCommandBase _ICommandEvvaRexHelp { get; set; }

        /// <summary>
        /// Subclasses that override this must call the base version, otherwise the exit and help
        /// commands stay null.
        /// </summary>
        public virtual void DelegateCommands()
        {
            _ICommandEvvaRexExit = new DelegateCommandBase(EvvaRexExit, CanExecuteExit);
            _ICommandEvvaRexHelp = new DelegateCommandBase(EvvaRexHelp, CanExecuteHelp);
        }

        public virtual Boolean CanExecuteExit(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Help is disabled by default; enabling it without overriding EvvaRexHelp only shows the
        /// not-implemented message.
        /// </summary>
        public virtual Boolean CanExecuteHelp(object parameter)
        {
            return false;
        }

        /// <summary>
        /// Exit only raises ShutDown, and the view bound to it is expected to close the window.
        /// </summary>
        public virtual void EvvaRexExit(object p)
        {
            ShutDown = true;
        }

        public virtual void EvvaRexHelp(object p)
        {
            MessageBox.Show(String.Format("{0} {1}",Errores.SinImplementar, Errores.PregunteASoporte));
        }

        /// <summary>
        /// Protected so that only subclasses can be built. Progress starts at 0 percent.
        /// </summary>
        protected EvvaRexBase()
        {
            CerrarAlertaCommand = new DelegateCommandBase(ExecuteCerrarAlerta, CanExecuteCerrarAlerta);
            Progreso = new ProgresoTarea { Porcentaje = 0 };
        }

        #region DelegatesCommands Y MÉTODOS
        public ICommand CerrarAlertaCommand { get; set; }

        #region Commanda CerrarAlerta
        /// <summary>
        /// Código que determina si la acción Click en Cerrar Alerta es posible.
        /// </summary>
        /// <returns>Valor booleano que determina si la acción Click en Cerrar Alerta es posible</returns>
        public Boolean CanExecuteCerrarAlerta(object p)
        {
            return true;
        }

        /// <summary>
        /// Código que determina las operaciones que se realizan al ejecutar el Click en Cerrar Alerta
        /// </summary>
        public void ExecuteCerrarAlerta(object p)
        {
            // Hiding the alert leaves Estado and ReporteInconsistencias unchanged.
            Alertar = false;
        }
        #endregion
        #endregion

        public bool ShutDown
        {
            get { return _ShutDown; }
            set { SetProperty(ref _ShutDown, value); }
        }
        private bool _ShutDown;

        /// <summary>
        /// Estado del proceso que corresponde al resultado de operaciones anteriores
        /// </summary>
        public EstadoProceso Estado
        {
            get { return _Estado; }
            set { SetProperty(ref _Estado, value); }
        }
        private EstadoProceso _Estado;

        /// <summary>
        /// Notificar al usuario el estado del proceso mediante el cuadro de error/notificación
        /// </summary>
        public bool Alertar
        {
            get { return _Alertar; }
            set { SetProperty(ref _Alertar, value); }
        }
        private bool _Alertar;

        /// <summary>
        /// Contenido del reporte de inconsistencias, que se muestra en el cuadro de error/notificación
        /// </summary>
        public string ReporteInconsistencias
        {
            get { return _ReporteInconsistencias; }
            set { SetProperty(ref _ReporteInconsistencias, value); }
        }
        private string _ReporteInconsistencias;

        /// <summary>
        /// Método para agregar una inconsistencia al Estado del la ventana, lo cual reemplaza al último estado reportado, Método para usar en la vista.
        /// </summary>
        /// <param name="Origen">Origen del mensaje de estado</param>
        /// <param name="descripcion">Descripción del mensaje de estado</param>
        /// <param name="tipo">Tipo del mensaje de estado</param>
        /// <param name="NoProcesar">Atributo que detiene el proceso si se ha llegado a un error</param>
        /// <returns>False si la el proceso se ha interrumpido exitosamente, true si se debe continuar con el proceso.</returns>
        public Boolean ReportarInconsistencia(String Origen, String descripcion, TipoInconsistencia tipo, bool NoProcesar = false)
        {
            // Wraps a single entry in a new EstadoProceso and delegates to the EstadoProceso
            // overload.
            EstadoProceso EstadoProceso = new EstadoProceso();
            EstadoProceso.AddInconsistencia(Origen, descripcion, tipo);
            return ReportarInconsistencia(EstadoProceso, NoProcesar);
        }

        /// <summary>
        /// Método para agregar una inconsistencia al Estado del la ventana, lo cual reemplaza al último estado reportado, Método para usar en la vista.
        /// </summary>
        /// <param name="descripcion">Descripción del mensaje de estado</param>
        /// <param name="tipo">Tipo del mensaje de estado</param>
        /// <param name="NoProcesar">Atributo que detiene el proceso si se ha llegado a un error</param>
        /// <returns>False si la el proceso se ha interrumpido exitosamente, true si se debe continuar con el proceso.</returns>
        public Boolean ReportarInconsistencia(EvvaRexException e, TipoInconsistencia inconsitencia, bool NoProcesar = false)
        {
            // The entry is recorded with an empty origin and the type that is passed.
            EstadoProceso EstadoProceso = new EstadoProceso();
            EstadoProceso.AddInconsistencia("", e.Message, inconsitencia);
            return ReportarInconsistencia(EstadoProceso, NoProcesar);
        }

        /// <summary>
        /// Método para agregar una inconsistencia al Estado del la ventana, lo cual reemplaza al último estado reportado, Método para usar en la vista.
        /// </summary>
        /// <param name="descripcion">Descripción del mensaje de estado</param>
        /// <param name="tipo">Tipo del mensaje de estado</param>
        /// <param name="NoProcesar">Atributo que detiene el proceso si se ha llegado a un error</param>
        /// <returns>False si la el proceso se ha interrumpido exitosamente, true si se debe continuar con el proceso.</returns>
        public Boolean ReportarInconsistencia(System.Exception e, TipoInconsistencia inconsitencia, bool NoProcesar = false)
        {
            // The exception is wrapped in a EvvaRexException so its Message gives the text, and
            // it is recorded with the type that is passed.
            EstadoProceso EstadoProceso = new EstadoProceso();
            EvvaRexException newException = new EvvaRexException("", e);
            EstadoProceso.AddInconsistencia("", newException.Message, inconsitencia);
            return ReportarInconsistencia(EstadoProceso, NoProcesar);
        }

        /// <summary>
        /// Método para agregar un estado al Estado del la ventana, lo cual complementa a la última inconsistencia reportada, Método para usar en la vista.
        /// </summary>
        /// <param name="NuevoEstado">Nuevo Estado a informar</param>
        /// <param name="NoProcesar">Atributo que detiene el proceso si se ha llegado a un error</param>
        /// <returns>Falso si el proceso se ha interrumpido exitosamente, true si se debe continuar con el proceso.</returns>
        public Boolean ReportarInconsistencia(EstadoProceso NuevoEstado, bool NoProcesar = false)
        {
            // Resetting Alertar first means the later true assignment always raises a change, so
            // the alert box shows again even if it was already open.
            Alertar = false;
            if (Estado==null) Estado = new EstadoProceso();
            // Any critical entry appends a general "suspend" message and forces the report to be
            // shown even when NoProcesar was requested.
            var ErroresCriticos = NuevoEstado.ListaInconsistencias.Count(x => x.Tipo == TipoInconsistencia.Critica);
            if (ErroresCriticos > 0)
            {
                NuevoEstado.AddInconsistencia(Labels.GENERAL_GestionDeInconsistencias, Errores.GENERAL_ErrorCriticoSuspender, TipoInconsistencia.Critica);
                NoProcesar = false;
            }
            // Entries accumulate in Estado while NoProcesar is true and are shown together on the
            // next report that displays.
            Estado.Join(NuevoEstado);
            if (!NoProcesar)
            {
                // The text is captured before Clean, so the displayed report keeps it while the
                // next report starts from an empty Estado.
                ReporteInconsistencias = Estado.ToString();
                Estado.Clean();
                Alertar = true;
            }
            // Always returns true.
            return true;
        }


        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value); }
        }
        private ProgresoTarea _Progreso;

        public Boolean ReportarInconsistencia(String descripcion, bool NoProcesar = false)
        {
            var ProcInconsistencia = new EstadoProceso();
            // The origin is the text of TipoInconsistencia.Ninguno.
            ProcInconsistencia.AddInconsistencia(TipoInconsistencia.Ninguno.ToString(), descripcion, TipoInconsistencia.Ninguno);
            return ReportarInconsistencia(ProcInconsistencia, NoProcesar);
        }
    }
}
