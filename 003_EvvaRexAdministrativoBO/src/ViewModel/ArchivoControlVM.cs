using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Tools;
using System.Threading.Tasks;
using System.ComponentModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Administrativo.BO.Connectors;
using EvvaRex.BussinessObjects.FilesBO;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    /// <summary>
    /// Nombre: ArchivoControlVM
    /// Descripción: ViewModel que gestiona la carga, validación y persistencia de archivos
    /// del administrador Merlin. Trabaja con un conector (ArchivoConnector) para obtener
    /// información del archivo y exponer comandos para guardar o cancelar la operación.
    /// </summary>
    public class ArchivoControlVM : BaseModel
    {
        private Merlin_Archivos _Archivo;
        private ArchivoConnector _Connector;

        /// <summary>
        /// Constructor por defecto. Inicializa contexto, extensión por defecto,
        /// suscripciones a cambios y estado de validación.
        /// </summary>
        public ArchivoControlVM()
        {
            //cuando se crea, crea el contexto
            Context = Cx.Default();

            //toma la extencion por defecto o sino la que se haya seleccionado
            ExtensionDelArchivo = PConfiguracionApp.ImportConfigExtencion.Trim();

            // Commands are created before the handler is attached, because the handler refreshes
            // them on every change.
            DelegateCommands();
            //se suscribe a sus propios cambios
            PropertyChanged += Archivo_PropertyChanged;
            // EstadoValidar must be set before any property notification: the handler validates
            // into it and CanExecuteGuardar reads it.
            EstadoValidar = new EstadoProceso(this);
        }

        /// <summary>
        /// Constructor opcional que permite especificar la extensión de archivo.
        /// </summary>
        /// <param name="extension">Extensión a usar (ej. "png"). Si es null se usa la por defecto.</param>
        public ArchivoControlVM(string extension = null)
        {
            // A call with no arguments resolves to the parameterless constructor, so this overload
            // runs only with an explicit argument, including an explicit null. It does not create
            // Context, which must be assigned before GuardarArchivo runs. The extension is kept
            // without a leading dot.
            ExtensionDelArchivo = extension ?? PConfiguracionApp.ImportConfigExtencion.Trim();

            DelegateCommands();
            //se suscribe a sus propios cambios
            PropertyChanged += Archivo_PropertyChanged;
            EstadoValidar = new EstadoProceso(this);
        }


        /// <summary>
        /// Manejador que se ejecuta cuando cambian propiedades del VM.
        /// Revalida el archivo cuando cambian propiedades relevantes.
        /// </summary>
        /// <param name="sender">Objeto que originó el evento.</param>
        /// <param name="e">Argumentos del evento con información sobre la propiedad modificada.</param>
        void Archivo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //se suscribe a los cambios del conector
            if (e.PropertyName == "Connector" && Connector != null)
                Connector.PropertyChanged += Archivo_PropertyChanged;
            //se suscribe a los cambios del archivo dentro del conector
            if (e.PropertyName == "Archivo" && Connector?.Archivo != null)
                Connector.Archivo.PropertyChanged += Archivo_PropertyChanged;
            // Each notification named Connector or Archivo adds another subscription, and earlier
            // instances are never unsubscribed, so they keep triggering this handler. Every change
            // from the view model, the connector or its file revalidates and refreshes commands.
            ValidarArchivo();
            RefreshCommands();
        }

        /// <summary>
        /// Contexto de datos utilizado para guardar o consultar la información del archivo.
        /// </summary>
        public DapperContext Context { get; set; }

        /// <summary>
        /// Extensión esperada/validada para el archivo (por ejemplo: "png").
        /// </summary>
        public string ExtensionDelArchivo { get; set; }

        /// <summary>
        /// Objeto de archivo actual administrado por el ViewModel.
        /// </summary>
        public Merlin_Archivos Archivo
        {
            get
            {
                return _Archivo;
            }
            set
            {
                SetProperty<Merlin_Archivos>(ref _Archivo, value);
            }
        }

        /// <summary>
        /// Conector que expone propiedades para obtener detalles del archivo
        /// (nombre, ruta, tamaño, tipo, etc.) y controlar la visibilidad del control de archivo.
        /// </summary>
        public ArchivoConnector Connector
        {
            get
            {
                return _Connector;
            }
            set
            {
                SetProperty<ArchivoConnector>(ref _Connector, value);
            }
        }

        #region Commands
        /// <summary>
        /// Configura los comandos asociados a GuardarCommand y CancelarCommand.
        /// </summary>
        public void DelegateCommands()
        {
            GuardarCommand = new DelegateCommandBase(ExecuteGuardar, CanExecuteGuardar);
            CancelarCommand = new DelegateCommandBase(ExecuteCancelar, CanExecuteCancelar);
        }

        /// <summary>
        /// Notifica a los comandos que su estado de ejecución puede haber cambiado.
        /// </summary>
        void RefreshCommands()
        {
            GuardarCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Comando para guardar el archivo. Ejecuta la rutina de guardado en la base de datos.
        /// </summary>
        public DelegateCommandBase GuardarCommand { get; set; }
        /// <summary>
        /// Indica si se puede ejecutar el guardado basándose en la validez del estado.
        /// </summary>
        /// <param name="p">Parámetro del comando (no usado).</param>
        /// <returns>True si no hay inconsistencias en la validación; de lo contrario, false.</returns>
        public bool CanExecuteGuardar(object p)
        {
            // This reads the state left by the latest ValidarArchivo run.
            return !EstadoValidar.TieneInconsistencias;
        }

        /// <summary>
        /// Ejecuta el guardado del archivo de forma asíncrona.
        /// </summary>
        /// <param name="p">Parámetro del comando (no usado).</param>
        public async void ExecuteGuardar(object p)
        {
            await GuardarArchivo();
        }
        /// <summary>
        /// Completa la extensión del nombre y guarda el archivo en la base de datos a través de SqlBinaryHandler.
        /// Oculta el control de archivo (Mostrar = false) tras guardar.
        /// </summary>
        public async Task GuardarArchivo()
        {
            // The check is repeated here because GuardarArchivo is public and can be called
            // without going through the command.
            if (!EstadoValidar.TieneInconsistencias)
            {
                // Example: "informe" with extension "pdf" becomes "informe.pdf". The test is a
                // case-sensitive substring search, so "foto.PNG" gets ".png" appended and
                // "a.pdf.txt" is left as is. Trim applies only when the extension is appended.
                if (!Connector.Archivo.StrNombre.Contains("." + ExtensionDelArchivo))
                    Connector.Archivo.StrNombre = Connector.Archivo.StrNombre.Trim() + "." + ExtensionDelArchivo;

                //si se pasa la validacion realizamos la peticion
                EvvaRex.BussinessObjects.FilesBO.SqlBinaryHandler BinHandler = new BussinessObjects.FilesBO.SqlBinaryHandler();
                // Mostrar is cleared only after SaveFile completes. If SaveFile throws, the
                // control stays visible and IntIdArchivo is unchanged.
                Connector.Archivo.IntIdArchivo = await BinHandler.SaveFile(Connector.Archivo, Connector.InfoArchivo, Context);
                Connector.Mostrar = false;
            }
        }

        /// <summary>
        /// Comando para cancelar la operación y ocultar el control de archivo.
        /// </summary>
        public DelegateCommandBase CancelarCommand { get; set; }
        /// <summary>
        /// Indica si se puede ejecutar la cancelación. Siempre disponible.
        /// </summary>
        /// <param name="p">Parámetro del comando (no usado).</param>
        /// <returns>True en todos los casos.</returns>
        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        /// <summary>
        /// Ejecuta la cancelación ocultando el control de archivo (Mostrar = false).
        /// </summary>
        /// <param name="p">Parámetro del comando (no usado).</param>
        public void ExecuteCancelar(object p)
        {
            Connector.Mostrar = false;
        }
        #endregion

        /// <summary>
        /// Valida el archivo actual. Actualiza EstadoValidar con el resultado de ArchivoFuncs.ValidarArchivo.
        /// </summary>
        void ValidarArchivo()
        {
            // The state is cleared first so inconsistencies from an earlier run do not carry over.
            EstadoValidar.Clean();
            // A missing connector or file is recorded as an inconsistency, which disables Guardar.
            if (Connector == null)
                EstadoValidar.AddInconsistencia(Labels.GENERAL_VerificarArchivo, Errores.ARCHIVOS_ConectorNoDisponible);
            else
            {
                if (Connector.Archivo == null)
                    EstadoValidar.AddInconsistencia(Labels.GENERAL_VerificarArchivo, Errores.ARCHIVOS_ArchivoSinAsignar);
                else
                {
                    //realmente, la clase validarArchivo devuelve EstadoProceso, pero como Connector.Archivo (BaseModel)
                    //, tambien tiene un EstadoValidar lo reutilizamos.
                    ArchivoFuncs.ValidarArchivo(Connector.Archivo);
                    EstadoValidar.Join(Connector.Archivo.EstadoValidar);
                }
            }
        }
    }
}
