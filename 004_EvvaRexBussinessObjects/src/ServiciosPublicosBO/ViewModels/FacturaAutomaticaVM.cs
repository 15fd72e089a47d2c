/*
 * Drives the automatic invoicing screen for a public services billing cycle. Entering a cycle key
 * loads the cycle, and ValidarRequisitos collects every missing input into EstadoValidar, which
 * decides the visible panels and which commands can run. Preproceso builds a
 * FacturacionAutomaticaHelper that Confirmar later needs; after confirmation the screen lists
 * sectors, address groups and their invoices for printing, e-mail or DIAN sending. Most reloads
 * start in the view model's own PropertyChanged handler, so setting ClaveCiclo, SectorActivo,
 * ImpresoraActiva or the generation mode triggers queries. Remote sends report back through
 * messages registered under MyGuid.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ViewModels
{
    public class FacturaAutomaticaVM : BaseModel
    {
        #region Variables

        private ProgresoTarea _Progreso;
        private bool _EsperandoProcesoRemoto;
        private decimal _IdCicloReimprimirVencidosDesde;
        private bool _IncluirFacturasMororosSuspendidos;
        /// <summary>
        /// Stays null until Preproceso creates it, and Cancelar clears it again;
        /// CanExecuteConfirmar, ExecuteEnviarPreprocesoExcel and Confirmar all depend on whether it
        /// is set.
        /// </summary>
        private FacturacionAutomaticaHelper _HelperFact;
        private bool _DireccionesNormalizadas;
        private bool _Alertar;
        private EstadoProceso _ReporteInconsistencias;
        private bool _PrintCruceAnticipos;
        private bool _MostrarPanelArchivosPDF;
        private bool _MostrarPanelPreproceso;
        private bool _MostrarPanelFacturasSector;
        private AsyncObservableCollection<PDFInfo> _NombresArchivosPDF;
        private bool _OrdenImpresion;
        private IPrinterHandler _ServidorImpresion;
        private decimal _CantidadFacturas;
        private CrossPlatformPrinter _ImpresoraActiva;
        private AsyncObservableCollection<CrossPlatformPrinter> _Impresoras;
        private AsyncObservableCollection<string> _PaperSizes;
        private string _PapelSeleccionado;
        private NormalizarDirecciones _NormalizadorDir;
        private AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>> _ModosGeneracionDocs;
        private EnumDetail<ModoGeneracionDocumentos> _ModoGeneracionDocsActivo;
        private AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>> _ModoSeleccionDocumentos;
        private EnumDetail<ModoSeleccionDocumentos> _ModoSeleccion;
        private AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> _FacturasSectorActivo;
        private AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores> _Sectores;
        private AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> _GruposDireccion;
        private AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> _GruposDireccionSeleccionados;
        private Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores _SectorActivo;
        private AsyncObservableCollection<ResumenPreprocesoClass> _ResumenPreproceso;
        /// <summary>
        /// Base database context for the screen; operations that run alongside others clone it with
        /// Cx.Clone inside a using block instead of sharing it.
        /// </summary>
        private DapperContext _context;
        private int _PreprocesoResultado;
        private int _ResultadoConfirmar;
        private Merlin_Ciclos _CicloSeleccionado;
        private decimal _ClaveCiclo;
        private int _IdTipoDocumento;
        private int _AccionConfirmar;
        private string _PiePagina;
        private int _IdConceptoTransaccional;
        private IEasySearchParms _BusqConcTrans;
        private bool _ReImprimirUltimaFactura;
        /// <summary>
        /// Batch size handed to the spool when printing generated PDF files; the constructor starts
        /// it at 10.
        /// </summary>
        private int _TamLote;
        #endregion

        #region Base
        /// <summary>
        /// The order matters: Context is set before anything reads parameters or builds the search,
        /// EstadoValidar exists before any validation, and the commands are created before a
        /// property change can reach RefreshCommands.
        /// </summary>
        public FacturaAutomaticaVM() : base()
        {
            Progreso = new ProgresoTarea();
            Context = Cx.Default();
            // The concept search is bound to OnConcTransEncontrato, so choosing a concept stores
            // its key and revalidates the screen.
            BusqConcTrans = SearchFuncs.GetSearchConceptoTransaccionalParms(Context, TipoConceptoTransaccional.Ninguno, OnConcTransEncontrato, null);
            EstadoValidar = new EstadoProceso(this);
            NormalizadorDir = new NormalizarDirecciones();
            ServidorImpresion = PlatformObjects.PrinterHandler;
            Impresoras = new AsyncObservableCollection<CrossPlatformPrinter>(PlatformObjects.PrinterHandler.GetPrinters());

            // The print order flag is read from the cached parameters for this context, and
            // Cancelar reads it again when it resets the screen.
            OrdenImpresion = Cache.GetParm<bool>("OrdenDeImpresion", Context);

            PiePagina = string.Empty;

            ModoSeleccionDocumentos = new AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>>(EnumHelper.GetEnumDescriptionsFromResx<ModoSeleccionDocumentos>());

            ModosGeneracionDocs = new AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>>(EnumHelper.GetEnumDescriptionsFromResx<ModoGeneracionDocumentos>());

            // The handler is attached before DelegateCommands runs, but no property is set in
            // between, so ValidarRequisitos, reached from the handler, finds the commands already
            // created by the time TamLote is assigned below.
            this.PropertyChanged += FacturaAutomatica_PropertyChanged;

            DelegateCommands();

            Progreso = new ProgresoTarea();

            TamLote = 10;

            // Listens only for GenericMessage sent with this instance's MyGuid as token; the
            // e-mail and DIAN commands send with that same token, and it is also passed to the
            // remote service.
            Messenger.Default.Register<GenericMessage>(this, MyGuid, ListenedAsync, true);

            EstadoValidar = EstadoValidar ?? new EstadoProceso();
        }

        /// <summary>
        /// Central dispatcher: each watched property name starts the matching reload, and every
        /// property change, watched or not, ends with ValidarRequisitos so panels and commands
        /// follow the new state. It is async void, so callers that set a property do not wait for
        /// the reload.
        /// </summary>
        private async void FacturaAutomatica_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Mode, overdue-inclusion and the reprint-from cycle all change which address groups
            // and sectors belong to the cycle, so any of them reloads the sector data.
            if (e.PropertyName == "ModoGeneracionDocsActivo" || e.PropertyName == "IncluirFacturasMororosSuspendidos" || e.PropertyName == "IdCicloReimprimirVencidosDesde")
                await ConsultarSectores();

            if (e.PropertyName == "ClaveCiclo")
                await ConsultarCiclo();

            if (e.PropertyName == "SectorActivo")
                await ConsultarFacturasSector();

            if (e.PropertyName == "GruposDireccionSeleccionados")
                await ConsultarFacturasGrupoDirecciones(Context);

            if (e.PropertyName == "ModoSeleccion")
                SeleccionarDocumentos();

            // A printer change refreshes its paper sizes; in PDF mode the group counts come from
            // the spool, which is built per printer, so sectors are reloaded, and the selected
            // groups are queried again with the new printer.
            if (e.PropertyName == "ImpresoraActiva")
            {
                if (ImpresoraActiva != null)
                {
                    PaperSizes = new AsyncObservableCollection<string>(PlatformObjects.PrinterHandler.GetPapers(ImpresoraActiva.Name));

                    if (ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
                        await ConsultarSectores();

                    await ConsultarFacturasGrupoDirecciones(Context);
                }
            }



            ValidarRequisitos();

        }
        /// <summary>
        /// Handles progress messages from remote processes. An opened report clears earlier
        /// results; inconsistency and error messages carry a JSON InfoEstado that is appended to
        /// the list shown to the user.
        /// </summary>
        public void ListenedAsync(GenericMessage msg)
        {
            if (msg.MessageType == MessageType.ReporteAbierto)
            {
                EstadoValidar.Clean();
                // Assigning false before true makes the final assignment a change from the
                // previous value even when the flag already held true.
                EsperandoProcesoRemoto = false;
                EsperandoProcesoRemoto = true;
            }

            if (msg.MessageType == MessageType.ReporteInconsistencias || msg.MessageType == MessageType.ReporteErrores)
            {
                // The message value is cast to string and deserialized, so a sender must put the
                // JSON text itself in Value.
                InfoEstado nt = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoEstado>((string)msg.Value);
                EstadoValidar.ListaInconsistencias.Add(nt);
            }
        }
        #endregion

        #region Propiedades

        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value, "Progreso"); }
        }

        public bool EsperandoProcesoRemoto
        {
            get
            {
                return _EsperandoProcesoRemoto;
            }
            set
            {
                SetProperty(ref _EsperandoProcesoRemoto, value, "EsperandoProcesoRemoto");
            }
        }

        /// <summary>
        /// Almacena el ID del ciclo a partir del cual se reimprimirán las facturas de ciclos distintos al actual
        /// </summary>
        public decimal IdCicloReimprimirVencidosDesde
        {
            get
            {
                return _IdCicloReimprimirVencidosDesde;
            }
            set { SetProperty(ref _IdCicloReimprimirVencidosDesde, value); }
        }

        /// <summary>
        /// Indica si se incluirán las facturas de clientes mororos suspendidos en el preproceso y facturación del ciclo
        /// </summary>
        public bool IncluirFacturasMororosSuspendidos
        {
            get
            {
                return _IncluirFacturasMororosSuspendidos;
            }
            set { SetProperty(ref _IncluirFacturasMororosSuspendidos, value); }
        }

        /// <summary>
        /// Almacena la referencia de la instancia del Helper
        /// </summary>
        public FacturacionAutomaticaHelper HelperFact
        {
            get
            {
                return _HelperFact;
            }
            set { SetProperty(ref _HelperFact, value); }
        }

        /// <summary>
        /// Indica si se han normalizado las direcciones para el preproceso del ciclo
        /// </summary>
        public bool DireccionesNormalizadas
        {
            get
            {
                return _DireccionesNormalizadas;
            }
            set { SetProperty(ref _DireccionesNormalizadas, value, "DireccionesNormalizadas"); }
        }

        /// <summary>
        /// Indica si se deben mostrar alertados para informar inconsistencias
        /// </summary>
        public bool Alertar
        {
            get
            {
                return _Alertar;
            }
            set { SetProperty(ref _Alertar, value); }
        }

        /// <summary>
        /// Reporte de errores presentados durante la facturación del ciclo
        /// </summary>
        public EstadoProceso ReporteInconsistencias
        {
            get
            {
                return _ReporteInconsistencias;
            }
            set { SetProperty(ref _ReporteInconsistencias, value); }
        }

        /// <summary>
        /// Indica si se impriminrán los documentos con formato de anticipos separados, sólo para aquellos que tengan saldo pendiente de anticipos
        /// </summary>
        public bool PrintCruceAnticipos
        {
            get
            {
                return _PrintCruceAnticipos;
            }
            set { SetProperty(ref _PrintCruceAnticipos, value, "PrintCruceAnticipos"); }
        }


        /// <summary>
        /// Muestra el panel con los archivos PDF para la impresión de facturas previamente generadas
        /// </summary>
        public bool MostrarPanelArchivosPDF
        {
            get
            {
                return _MostrarPanelArchivosPDF;
            }
            set { SetProperty(ref _MostrarPanelArchivosPDF, value); }
        }

        /// <summary>
        /// Muestra el panel que contiene los controles para ejecutar el preproceso del ciclo de facturación
        /// </summary>
        public bool MostrarPanelPreproceso
        {
            get
            {
                return _MostrarPanelPreproceso;
            }
            set { SetProperty(ref _MostrarPanelPreproceso, value); }
        }

        /// <summary>
        /// Muestra el panel que contiene los controles para listar las facturas del ciclo para imprimir o enviar por email
        /// </summary>
        public bool MostrarPanelFacturasSector
        {
            get
            {
                return _MostrarPanelFacturasSector;
            }
            set { SetProperty(ref _MostrarPanelFacturasSector, value); }
        }

        /// <summary>
        /// Nombres de los archivos de formato PDF del ciclo que están en el servidor
        /// </summary>
        public AsyncObservableCollection<PDFInfo> NombresArchivosPDF
        {
            get
            {
                return _NombresArchivosPDF;
            }
            set { SetProperty(ref _NombresArchivosPDF, value, "NombresArchivosPDF"); }
        }

        /// <summary>
        /// Indica si se utilizará la orden de impresión o no
        /// </summary>
        public bool OrdenImpresion
        {
            get
            {
                return _OrdenImpresion;
            }
            set { SetProperty(ref _OrdenImpresion, value); }
        }
        #region Impresión a través del Printer Handler

        /// <summary>
        /// Representa el manipulador de impresora
        /// </summary>
        public IPrinterHandler ServidorImpresion
        {
            get
            {
                return _ServidorImpresion;
            }
            set { SetProperty(ref _ServidorImpresion, value); }
        }

        /// <summary>
        /// Holds the number of documents shown: the row count of the preprocess summary after a
        /// preprocess, or the sum of the group counts after ConsultarSectores.
        /// </summary>
        public decimal CantidadFacturas
        {
            get
            {
                return _CantidadFacturas;
            }
            set { SetProperty(ref _CantidadFacturas, value); }
        }
        /// <summary>
        /// Impresora activa para realizasr trabajos de impresión
        /// </summary>
        public CrossPlatformPrinter ImpresoraActiva
        {
            get
            {
                return _ImpresoraActiva;
            }
            set { SetProperty(ref _ImpresoraActiva, value); }
        }

        /// <summary>
        /// Colección de impresoras instaladas en el SO
        /// </summary>
        public AsyncObservableCollection<CrossPlatformPrinter> Impresoras
        {
            get
            {
                return _Impresoras;
            }
            set { SetProperty(ref _Impresoras, value); }
        }

        /// <summary>
        /// Colección de tamaños de papel válidos dependiendo de la impresora seleccionada
        /// </summary>
        public AsyncObservableCollection<string> PaperSizes
        {
            get
            {
                return _PaperSizes;
            }
            set { SetProperty(ref _PaperSizes, value); }
        }

        /// <summary>
        /// Tamaño de papel seleccionado
        /// </summary>
        public string PapelSeleccionado
        {
            get
            {
                return _PapelSeleccionado;
            }
            set { SetProperty(ref _PapelSeleccionado, value); }
        }

        #endregion

        /// <summary>
        /// Referencia de la instancia de la clase de normalización de direcciones utilizada en el preproceso
        /// </summary>
        public NormalizarDirecciones NormalizadorDir
        {
            get
            {
                return _NormalizadorDir;
            }
            set { SetProperty(ref _NormalizadorDir, value, "NormalizadorDir"); }
        }

        /// <summary>
        /// Colección de instancias de tipo EnumDetail que almacenan los modos de generación de documentos disponibles
        /// </summary>
        public AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>> ModosGeneracionDocs
        {
            get
            {
                return _ModosGeneracionDocs;
            }
            set { SetProperty(ref _ModosGeneracionDocs, value, "ModosGeneracionDocs"); }
        }

        /// <summary>
        /// Modo de generación de documentos actualmente seleccionado
        /// </summary>
        public EnumDetail<ModoGeneracionDocumentos> ModoGeneracionDocsActivo
        {
            get
            {
                return _ModoGeneracionDocsActivo;
            }
            set { SetProperty(ref _ModoGeneracionDocsActivo, value, "ModoGeneracionDocsActivo"); }
        }

        /// <summary>
        /// Colección de instancias de tipo EnumDetail que almacenan los modos de selección de documentos disponibles
        /// </summary>
        public AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>> ModoSeleccionDocumentos
        {
            get
            {
                return _ModoSeleccionDocumentos;
            }
            set { SetProperty(ref _ModoSeleccionDocumentos, value, "ModoSeleccionDocumentos"); }
        }
        /// <summary>
        /// Modo de selección actualmente seleccionado
        /// </summary>
        public EnumDetail<ModoSeleccionDocumentos> ModoSeleccion
        {
            get
            {
                return _ModoSeleccion;
            }
            set { SetProperty(ref _ModoSeleccion, value, "ModoSeleccion"); }
        }

        /// <summary>
        /// Colección de todas las facturas del sector seleccionado
        /// </summary>
        public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> FacturasSectorActivo
        {
            get
            {
                return _FacturasSectorActivo;
            }
            set { SetProperty(ref _FacturasSectorActivo, value, "FacturasSectorActivo"); }
        }

        /// <summary>
        /// Colección de los sectores existentes en el ciclo actual
        /// </summary>
        public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores> Sectores
        {
            get
            {
                return _Sectores;
            }
            set { SetProperty(ref _Sectores, value, "Sectores"); }
        }

        /// <summary>
        /// Colección de grupos de direcciones que hacen parte del ciclo
        /// </summary>
        public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> GruposDireccion
        {
            get
            {
                return _GruposDireccion;
            }
            set { SetProperty(ref _GruposDireccion, value, "GruposDireccion"); }
        }

        /// <summary>
        /// Grupo de direcciones seleccionados
        /// </summary>
        public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> GruposDireccionSeleccionados
        {
            get
            {
                return _GruposDireccionSeleccionados;
            }
            set { SetProperty(ref _GruposDireccionSeleccionados, value, "GruposDireccionSeleccionados"); }
        }

        /// <summary>
        /// Sector de facturación seleccionado actualmente
        /// </summary>
        public Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores SectorActivo
        {
            get
            {
                return _SectorActivo;
            }
            set { SetProperty(ref _SectorActivo, value, "SectorActivo"); }
        }

        /// <summary>
        /// Colección de resumenes todas las facturas resultado del preproceso del ciclo de facturación
        /// </summary>
        public AsyncObservableCollection<ResumenPreprocesoClass> ResumenPreproceso
        {
            get
            {
                return _ResumenPreproceso;
            }
            set { SetProperty(ref _ResumenPreproceso, value); }
        }

        /// <summary>
        /// Plain setter with no change notification, so replacing the context does not trigger any
        /// reload.
        /// </summary>
        public DapperContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public int PreprocesoResultado
        {
            get
            {
                return _PreprocesoResultado;
            }
            set { SetProperty(ref _PreprocesoResultado, value); }
        }

        public int ResultadoConfirmar
        {
            get
            {
                return _ResultadoConfirmar;
            }
            set { SetProperty(ref _ResultadoConfirmar, value); }
        }

        /// <summary>
        /// Null until ConsultarCiclo finds the cycle; ConsultarCiclo subscribes to its changes so
        /// edits to its fields are written straight to the database.
        /// </summary>
        public Merlin_Ciclos CicloSeleccionado
        {
            get
            {
                return _CicloSeleccionado;
            }
            set { SetProperty(ref _CicloSeleccionado, value, "CicloSeleccionado"); }
        }

        /// <summary>
        /// Setting it raises a change that the handler turns into ConsultarCiclo; values of zero or
        /// less load nothing.
        /// </summary>
        public decimal ClaveCiclo
        {
            get
            {
                return _ClaveCiclo;
            }
            set
            {
                SetProperty(ref _ClaveCiclo, value, "ClaveCiclo");
            }
        }

        public int IdTipoDocumento
        {
            get
            {
                return _IdTipoDocumento;
            }
            set { SetProperty(ref _IdTipoDocumento, value); }
        }

        public int AccionConfirmar
        {
            get
            {
                return _AccionConfirmar;
            }
            set { SetProperty(ref _AccionConfirmar, value); }
        }

        /// <summary>
        /// Filled from the footer of the services document type when a cycle loads;
        /// ValidarRequisitos rejects more than 700 characters and warns when it is blank.
        /// </summary>
        public string PiePagina
        {
            get
            {
                return _PiePagina;
            }
            set { SetProperty(ref _PiePagina, value, "PiePagina"); }
        }

        /// <summary>
        /// ID del concepto transaccional que se utilizará para preprocesar la facturación del ciclo
        /// </summary>
        public int IdConceptoTransaccional
        {
            get
            {
                return _IdConceptoTransaccional;
            }
            set { SetProperty(ref _IdConceptoTransaccional, value, "IdConceptoTransaccional"); }
        }

        /// <summary>
        /// Referencia de la búsqueda de conceptos transaccionales
        /// </summary>
        public IEasySearchParms BusqConcTrans
        {
            get => _BusqConcTrans;
            set => SetProperty(ref _BusqConcTrans, value);
        }

        /// <summary>
        /// Called by the concept search with the chosen result; the key is cast to int and stored,
        /// then the screen is revalidated so the missing-concept inconsistency clears. Returning
        /// true accepts the result.
        /// </summary>
        private bool OnConcTransEncontrato(SearchResults arg1, object arg2)
        {
            IdConceptoTransaccional = (int)arg1.Key;
            ValidarRequisitos();

            return true;
        }

        /// <summary>
        /// Indica que se reimprimirán los ultimos documenteos generados
        /// </summary>
        public bool ReImprimirUltimaFactura
        {
            get
            {
                return _ReImprimirUltimaFactura;
            }
            set { SetProperty(ref _ReImprimirUltimaFactura, value); }
        }

        /// <summary>
        /// Tamaño del lote con el que se imprimirán en grupo las facturas de un sector seleccionado
        /// </summary>
        public int TamLote
        {
            get
            {
                return _TamLote;
            }
            set { SetProperty(ref _TamLote, value, "TamLote"); }
        }
        #endregion


        #region Delegates

        /// <summary>
        /// Each command pairs an execute method with its CanExecute method; none of them is usable
        /// before this runs.
        /// </summary>
        public void DelegateCommands()
        {
            CancelarCommand = new DelegateCommandBase((Action<object>)ExecuteCancelar, (Func<object, bool>)CanExecuteCancelar);
            ConfirmarCommand = new DelegateCommandBase((Action<object>)ExecuteConfirmar, (Func<object, bool>)CanExecuteConfirmar);
            PreprocesoCommand = new DelegateCommandBase((Action<object>)ExecutePreproceso, (Func<object, bool>)CanExecutePreproceso);
            ImprimirCommand = new DelegateCommandBase((Action<object>)ExecuteImprimir, (Func<object, bool>)CanExecuteImprimir);
            NormalizarDireccionesCommand = new DelegateCommandBase((Action<object>)ExecuteNormalizarDirecciones, (Func<object, bool>)CanExecuteNormalizarDirecciones);
            SeleccionarGruposCommand = new DelegateCommandBase((Action<object>)ExecuteSeleccionarGrupos, (Func<object, bool>)CanExecuteSeleccionarGrupos);
            EnviarDocumentosDianCommand = new DelegateCommandBase((Action<object>)ExecuteEnviarDocumentosDian, (Func<object, bool>)CanExecuteEnviarDocumentosDian);
            EnviarPreprocesoExcelCommand = new DelegateCommandBase((Action<object>)ExecuteEnviarPreprocesoExcel, (Func<object, bool>)CanExecuteEnviarPreprocesoExcel);
            EnviarMailsFacturaElectronicaCommand = new DelegateCommandBase((Action<object>)ExecuteEnviarMailsFacturaElectronica, (Func<object, bool>)CanExecuteEnviarMailsFacturaElectronica);
        }

        /// <summary>
        /// Makes the bound controls ask each command's CanExecute again.
        /// NormalizarDireccionesCommand is not included; its availability is driven by Bussy and
        /// NotBussy instead.
        /// </summary>
        public void RefreshCommands()
        {
            ConfirmarCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();
            PreprocesoCommand.RaiseCanExecuteChanged();
            ImprimirCommand.RaiseCanExecuteChanged();
            SeleccionarGruposCommand.RaiseCanExecuteChanged();
            EnviarDocumentosDianCommand.RaiseCanExecuteChanged();
            EnviarPreprocesoExcelCommand.RaiseCanExecuteChanged();
            EnviarMailsFacturaElectronicaCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Encargado de ejecutar el proceso de preproceso.
        /// </summary>
        public DelegateCommandBase PreprocesoCommand { get; set; }

        /// <summary>
        /// Preprocessing needs a loaded cycle that is not yet invoiced and a screen with no
        /// inconsistencies.
        /// </summary>
        public bool CanExecutePreproceso(object p)
        {
            if (CicloSeleccionado != null)
                return !CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias;

            return false;
        }

        /// <summary>
        /// Validates again before running, since the state may have changed after CanExecute was
        /// last asked.
        /// </summary>
        public async void ExecutePreproceso(object p)
        {
            ValidarRequisitos();

            if (!EstadoValidar.TieneInconsistencias)
            {
                // Busy state is set by hand for the whole run: automatic handling is switched off
                // between the two Ocupado assignments and restored before FinalizarProgreso, so
                // the preprocess and the summary query show as one operation.
                Progreso.AutoHandleBussy = false;

                Progreso.Ocupado = true;

                EstadoProceso estado = await Preproceso();

                await ConsultarResumenPreproceso();

                Progreso.Ocupado = false;

                // The preprocess result is merged into the screen state only after the summary is
                // loaded, so its inconsistencies then appear and commands are refreshed against
                // them.
                EstadoValidar.JoinSimple(estado);

                Progreso.AutoHandleBussy = true;

                Progreso.FinalizarProgreso();

                RefreshCommands();
            }
        }

        /// <summary>
        /// Encargado de ejecutar la cancelación del preproceso del ciclo.
        /// </summary>
        public DelegateCommandBase CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        public void ExecuteCancelar(object p)
        {
            Cancelar();
        }

        /// <summary>
        /// Encargado de ejecutar la confirmación de la facturación del ciclo.
        /// </summary>
        public DelegateCommandBase ConfirmarCommand { get; set; }

        /// <summary>
        /// Confirmation needs a loaded, not yet invoiced cycle, no inconsistencies, and a helper
        /// whose preprocess has run on this instance.
        /// </summary>
        public bool CanExecuteConfirmar(object p)
        {
            if (CicloSeleccionado != null)
            {
                if (HelperFact == null)
                    return false;

                return !CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias && HelperFact.PreprocesoEjecutado;
            }
            else
                return false;
        }

        /// <summary>
        /// Progreso.Ocupado is cleared after the try block as well, so the busy state ends even
        /// when Confirmar throws.
        /// </summary>
        public async void ExecuteConfirmar(object p)
        {
            Progreso.Ocupado = true;

            try
            {
                await Confirmar();

                Progreso.Ocupado = false;
            }
            catch (Exception ex)
            {
                // The error goes in the Servicios group, which ValidarRequisitos keeps when it
                // clears the other inconsistencies, so it stays visible after later revalidations.
                EstadoValidar.AddInconsistencia("Servicios públicos", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.Servicios);
            }

            Progreso.Ocupado = false;
        }

        /// <summary>
        /// Encargado de ejecutar la impresión de los documentos de los sectores seleccionados.
        /// </summary>
        public DelegateCommandBase ImprimirCommand { get; set; }

        /// <summary>
        /// Printing, e-mailing and DIAN sending all share CicloCanBePrinted: an invoiced cycle, no
        /// inconsistencies and a chosen printer.
        /// </summary>
        public bool CanExecuteImprimir(object p)
        {
            return CicloCanBePrinted();
        }

        public async void ExecuteImprimir(object p)
        {
            Progreso.Ocupado = true;

            await PrintDocuments();

            Progreso.Ocupado = false;
        }

        /// <summary>
        /// Comando para enviar por email las facturas del ciclo que aún no se han enviado
        /// </summary>
        public DelegateCommandBase EnviarMailsFacturaElectronicaCommand { get; set; }

        public bool CanExecuteEnviarMailsFacturaElectronica(object p)
        {
            return CicloCanBePrinted();
        }

        /// <summary>
        /// Asks the API service to send the cycle's invoice e-mails. The request carries the
        /// credentials of a cloned context, the cycle key and MyGuid, so the remote process can
        /// report progress through ListenedAsync. Any exception is recorded as an inconsistency.
        /// </summary>
        public async void ExecuteEnviarMailsFacturaElectronica(object p)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new FactE(svcClient);
                try
                {
                    using (DapperContext dpCx = Cx.Clone(Context))
                    {
                        var model = new ApiGenericModel(dpCx.GetCredentials()).Add(ApiParm.IdBigInt, CicloSeleccionado.NumClaveCiclo).Add(ApiParm.UUID, MyGuid);

                        // Sent to this instance before the call, so ListenedAsync clears earlier
                        // results and marks the screen as waiting for the remote process.
                        Messenger.Default.Send(new GenericMessage(MessageType.ReporteAbierto), MyGuid);
                        
                        var respuesta = await svc.EnviarCorreosCicloESPSyncAsync(model.ToZJson(), default);

                        // The response is unpacked through ResultPack with this view model as the
                        // first argument; the boolean itself is not used afterwards.
                        bool result = ResultPack.GetResult<bool>(this, respuesta);
                    }
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        /// <summary>
        /// Comando para enviar a la DIAN los documentos del ciclo
        /// </summary>
        public DelegateCommandBase EnviarDocumentosDianCommand { get; set; }

        public bool CanExecuteEnviarDocumentosDian(object p)
        {
            return CicloCanBePrinted();
        }

        /// <summary>
        /// Sends the cycle's documents to the DIAN through the API service, passing the serialized
        /// user credentials, the cycle key as a double and MyGuid. The same ReporteAbierto message
        /// is sent first so ListenedAsync resets the report.
        /// </summary>
        public async void ExecuteEnviarDocumentosDian(object p)
        {
            bool localResultObject = false;

            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new FactE(svcClient);
                try
                {
                    Messenger.Default.Send(new GenericMessage(MessageType.ReporteAbierto), MyGuid);

                    string respuesta = await svc.EnviarDocumentosCicloESPSyncAsync(UserCredentials.Serialized, (double)CicloSeleccionado.NumClaveCiclo, MyGuid, default);

                    // The reply is a base64 string, zipped, holding a serialized
                    // EvvaRexSoaResult. Its Result field holds a bool as a JSON string.
                    EvvaRexSoaResult result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    object localResultBase64Object = result.Result;

                    // When Result is not a string the cast yields null and the boolean stays false
                    // instead of failing.
                    string localResultString = localResultBase64Object as string;

                    if (localResultString != null)
                        localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(localResultString);
                }
                catch (Exception ex)
                {
                    // The method name is passed as the second argument, identifying where the
                    // error came from in the inconsistency list.
                    EstadoValidar.AddInconsistencia("", "FacturaAutomaticaVM.ExecuteEnviarDocumentosDian()", ex,  TipoInconsistencia.Error);
                }
            }
        }

        /// <summary>
        /// Comando para normalizar las direcciones de los contratos que pertenecen a este ciclo
        /// </summary>
        public DelegateCommandBase NormalizarDireccionesCommand { get; set; }

        public bool CanExecuteNormalizarDirecciones(object p)
        {
            return true;
        }

        public async void ExecuteNormalizarDirecciones(object p)
        {
            await NormalizarDirecciones();
        }

        /// <summary>
        /// Runs the normalizer for all addresses at most once per instance: DireccionesNormalizadas
        /// is set after the first run and Cancelar does not reset it. The command is marked busy
        /// around the call.
        /// </summary>
        private async Task NormalizarDirecciones()
        {
            if (!DireccionesNormalizadas)
            {
                NormalizarDireccionesCommand.Bussy();

                await NormalizadorDir.NormalizarTodosAsync(Context, 0);

                DireccionesNormalizadas = true;

                NormalizarDireccionesCommand.NotBussy();
            }
        }

        /// <summary>
        /// Comando para seleccionar los grupos a imprimir
        /// </summary>
        public DelegateCommandBase SeleccionarGruposCommand { get; set; }

        public bool CanExecuteSeleccionarGrupos(object p)
        {
            return true;
        }

        public void ExecuteSeleccionarGrupos(object p)
        {
            List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> gruposDireccion = new List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>();
        }

        /// <summary>
        /// Comando para enviar los datos del preproceso del ciclo a un archivo de Excel para revisarlos más facilmente
        /// </summary>
        public DelegateCommandBase EnviarPreprocesoExcelCommand { get; set; }

        public bool CanExecuteEnviarPreprocesoExcel(object p)
        {
            return true;
        }

        /// <summary>
        /// The export is skipped when no summary could be loaded; an empty but existing summary is
        /// still sent.
        /// </summary>
        public async void ExecuteEnviarPreprocesoExcel(object p)
        {
            // The summary is queried only when none is loaded. This needs HelperFact, so it is
            // queried only after a preprocess has run on this instance.
            if ((ResumenPreproceso == null || ResumenPreproceso.Count() == 0) && HelperFact != null)
                await ConsultarResumenPreproceso();

            if (ResumenPreproceso != null)
            {
                // Imprimir, IdTercero and Direccion are left out of the sheet, along with unmapped
                // fields; the folder is opened rather than the file.
                FilesBO.Drivers.Contable.FieldsToExportConfiguration config = new FilesBO.Drivers.Contable.FieldsToExportConfiguration()
                {
                    ExcludedFields = new List<string>
                    {
                        "Imprimir",
                        "IdTercero",
                        "Direccion"
                    },
                    ExcludeNotMapped = true,
                    OpenFile = false,
                    OpenFolder = true
                };

                // The file name carries the cycle key, for example Preproceso_15 for cycle 15.
                await Funcs.SendToExcel(ResumenPreproceso.ToList(), string.Format("Preproceso_{0}", ClaveCiclo),config,Progreso,Context);
            }
        }

        /// <summary>
        /// Recomputes the selection of the listed invoices from ModoSeleccion. Every row is
        /// deselected first, so Personalizada leaves nothing selected for the user to pick by hand.
        /// For example, with three rows of which one is printed, Impresos selects that one row and
        /// NoImpresos the other two.
        /// </summary>
        private void SeleccionarDocumentos()
        {
            if (FacturasSectorActivo != null)
            {
                // A copy of the list is iterated so changing rows does not disturb the
                // collection's enumeration.
                foreach (var fact in FacturasSectorActivo.ToList())
                {
                    fact.IsSelected = false;
                }

                var query = FacturasSectorActivo?.AsQueryable();

                switch (ModoSeleccion.IdEnum)
                {
                    case ServiciosPublicosBO.ModoSeleccionDocumentos.Personalizada:
                        return;
                    case ServiciosPublicosBO.ModoSeleccionDocumentos.Impresos:
                        query = query.Where(x => x.BitEstadoImpreso == true);
                        break;
                    case ServiciosPublicosBO.ModoSeleccionDocumentos.NoImpresos:
                        query = query.Where(x => x.BitEstadoImpreso == false);
                        break;                    
                    case ServiciosPublicosBO.ModoSeleccionDocumentos.Todos:
                        break;
                }

                foreach (var item in query.ToList())
                {
                    item.IsSelected = true;
                }
            }
        }

        #endregion


        #region Métodos

        /// <summary>
        /// Ejecuta la tarea de preproceso para los parámetros almacenados en este módulo. Verifica las inconsistencias que surtan, las cuales son retornadas.
        /// </summary>
        /// <returns>EstadoProceso</returns>
        public async Task<EstadoProceso> Preproceso()
        {
            // Validation runs first, so the dates that the helper reads with .Value are present:
            // ValidarRequisitos reports a missing payment or surcharge date as an inconsistency,
            // which stops this branch.
            ValidarRequisitos();

            if (!EstadoValidar.TieneInconsistencias)
            {
                // The services module's document type supplies the document id used by the helper.
                Merlin_TiposDocumentos Documento = await DocumentsRepository.GetTipoDocByModuleAsync(Modules.Servicios, Context);

                IdTipoDocumento = Documento.IntIdDocumento;

                // Each run replaces any previous helper, so Confirmar always works on the latest
                // preprocess. The helper gets the cycle key, document type, concept, footer and
                // the cycle's three dates.
                HelperFact = new FacturacionAutomaticaHelper(Progreso, CicloSeleccionado.NumClaveCiclo, IdTipoDocumento, IdConceptoTransaccional, PiePagina, CicloSeleccionado.DatFechaFacturacion, CicloSeleccionado.DatFechaLimitePago.Value, CicloSeleccionado.DatFechaLimitePagoRecargo.Value, Context);
                EstadoProceso estadoPreproceso = await HelperFact.Preproceso();

                Progreso.FinalizarProgreso();

                return estadoPreproceso;
            }

            // When validation fails no helper is built, and the current validation state is
            // returned for the caller to merge.
            return EstadoValidar;

        }

        /// <summary>
        /// Ejecuta la tarea de confirmación para los parámetros almacenados en este módulo. Verifica las inconsistencias que surtan, las cuales son agregadas al estado de validación.
        /// </summary>
        public async Task<int> Confirmar()
        {
            // Confirmar reads HelperFact directly; the confirm command only allows this once a
            // helper exists and its preprocess has run.
            EstadoValidar.Clean();

            // A helper without a completed preprocess adds an error, which keeps the confirmation
            // below from running.
            if (!HelperFact.PreprocesoEjecutado)
                EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.SERVICIOSPUBLICOS_ReprocesoNecesarioParaConfirmar.Descripcion, TipoInconsistencia.Error);

            ValidarRequisitos();

            // Pending suspensions or terminations are added as Servicios errors, so any of them
            // blocks the confirmation.
            await VerificarEventos();

            // The returned value is ResultadoConfirmar, reset to 0 here and not changed later in
            // this method.
            ResultadoConfirmar = 0;

            if (!EstadoValidar.TieneInconsistencias)
            {

                // After the helper confirms, the screen switches to direct generation and reloads
                // sectors and groups; the mode change also goes through the PropertyChanged
                // handler, which starts its own sector reload.
                EstadoValidar.JoinSimple(await HelperFact.Confirmar());

                ModoGeneracionDocsActivo = ModosGeneracionDocs.Where(x => x.IdEnum == ModoGeneracionDocumentos.Directo).FirstOrDefault();

                MostrarPaneles();

                await ConsultarSectores();

                await ConsultarFacturasGrupoDirecciones(Context);
            }

            return ResultadoConfirmar;
        }

        /// <summary>
        /// Consulta todos los sectores asociados al ciclo seleccionado en el preproceso
        /// </summary>
        private async Task ConsultarSectores()
        {
            // Reloads the address groups, their total document count and the sectors for the
            // current cycle, then restores the previously active sector if it still exists.
            Progreso.Ocupado = true;

            // The id is captured before the reload so the same sector can be looked up in the new
            // list.
            decimal? idSector = SectorActivo?.NumIdSector;

            // In PDF mode the counts come from PDF files already generated in the spool, which is
            // built per printer, so without a printer nothing is loaded and the busy flag is
            // cleared before returning.
            if (ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
            {
                if (ImpresoraActiva == null)
                {
                    Progreso.Ocupado = false;
                    return;
                }

                using (DapperContext dpCx = Cx.Clone(Context))
                {
                    ESPFacturacionSPool spool = new ESPFacturacionSPool(ClaveCiclo, ImpresoraActiva.Name, PapelSeleccionado, dpCx);

                    // Every address group is listed, each with the number of PDF files the spool
                    // holds under its name and a printed count of 0.
                    List<Merlin_ContratosGruposDirecciones> listaGrupos = await ESPRepository.GetGruposDireccionesAllAsync(Context);

                    GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(
                            listaGrupos.Select(s => new Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion
                            {
                                NumIdCiclo = ClaveCiclo,
                                CantidadDocumentos = spool.GetPDFCountByDir(s.NombreGrupo),
                                Impresos = 0,
                                IdGrupoDireccion = s.Id,
                                NombreGrupo = s.NombreGrupo
                            }).ToList()
                        );
                }
            }
            else
            {
                // Outside PDF mode the groups come from the database for this cycle, honouring the
                // overdue-suspended option and the reprint-from cycle.
                GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(
                        await ESPRepository.GetGruposDireccionesCicloAsync(ClaveCiclo, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde, Context)
                    );
            }

            // Sum over nullable counts skips nulls and gives 0 for an empty list, so .Value does
            // not fail; for groups counting 40, null and 25 the total is 65.
            CantidadFacturas = GruposDireccion.Sum(s => s.CantidadDocumentos).Value;
            Sectores = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(await ESPRepository.GetSectoresConfirmarAsync(ClaveCiclo, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde, Context));

            // Reassigning SectorActivo also raises a change that the handler turns into another
            // sector invoice query.
            if (idSector != null)
            {
                SectorActivo = Sectores.Where(x => x.NumIdSector == idSector).FirstOrDefault();

                await ConsultarFacturasSector();
            }

            Progreso.Ocupado = false;
        }

        /// <summary>
        /// Cancela un ciclo siempre y cuando no se haya confirmado (haya pasado a estado Facturado en la Base de Datos)
        /// </summary>
        public void Cancelar()
        {
            // Clears the cycle, helper and all loaded lists so the screen starts over; the printer
            // list and print order parameter are read again.
            EstadoValidar.Clean();

            ClaveCiclo = 0;
            CicloSeleccionado = null;
            ClaveCiclo = 0;
            HelperFact = null;

            // Validation runs with the cycle cleared, so the missing-cycle inconsistencies appear
            // and MostrarPaneles hides every panel.
            ValidarRequisitos();

            ResumenPreproceso = new AsyncObservableCollection<ResumenPreprocesoClass>();
            FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
            Sectores = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>();
            GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>();
            Impresoras = new AsyncObservableCollection<CrossPlatformPrinter>(PlatformObjects.PrinterHandler.GetPrinters());
            OrdenImpresion = Cache.GetParm<bool>("OrdenDeImpresion", Context);
        }

        /// <summary>
        /// Consulta los detalles sobre las facturas que se generarían después de ejecutar el preproceso
        /// </summary>
        private async Task ConsultarResumenPreproceso()
        {
            // The helper's summary is built on a thread pool task and awaited, then the count of
            // summary rows is shown as the number of invoices.
            await Task.Factory.StartNew(() =>
            {
                ResumenPreproceso = new AsyncObservableCollection<ResumenPreprocesoClass>(HelperFact.ResumenPreproceso());
                CantidadFacturas = ResumenPreproceso.Count();
            });
        }

        /// <summary>
        /// Document ids collected for the page being filled while printing; it is reset each time a
        /// page is rendered, and what is left at the end is printed on one page.
        /// </summary>
        public List<string> IdFacturasPaginaActual { get; set; }

        /// <summary>
        /// Collects per-document print failures during the last print run; a non-empty list
        /// triggers the retry report at the end of PrintDocuments.
        /// </summary>
        public EstadoProceso ErroresImprimiendo { get; set; }
        /// <summary>
        /// Imprime los documentos del ciclo seleccionado, que estén pendientes por imprmirse
        /// </summary>
        private async Task<bool> PrintDocuments()
        {
            // Address normalization is started without being awaited, so printing continues while
            // it runs, unless it already ran on this instance.
            ExecuteNormalizarDirecciones(new object());
            List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> facturasSeleccionadas = new List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();

            // The PDF branch only sends files already generated to the printer; the other branch
            // renders the selected invoices and spools them.
            if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
            {
                ValidarRequisitos();

                if (this.EstadoValidar.TieneInconsistencias)
                    return false;

                using (DapperContext dpCx = Cx.Clone(Context))
                {
                    ESPFacturacionSPool spool = new ESPFacturacionSPool(ClaveCiclo, ImpresoraActiva.Name, PapelSeleccionado, dpCx);
                    PrintSettings ps = new PrintSettings
                    {
                        Copies = 1,
                        Printer = ImpresoraActiva.Name,
                        Paper = PapelSeleccionado
                    };

                    // The listed PDF files are printed in groups of TamLote on the chosen printer
                    // and paper.
                    spool.PrintPDFByListaConNombres(NombresArchivosPDF.ToList(), Progreso, ImpresoraActiva.Name, PapelSeleccionado, TamLote);

                    Progreso.FinalizarProgreso();
                }
            }
            else
            {
                // With inconsistencies the direct branch returns true without printing anything.
                if (this.EstadoValidar.TieneInconsistencias)
                    return true;

                // Selected invoices are ordered by the billing address or the service address,
                // depending on the UsarDireccionFacturacion parameter, then by related contract
                // descending; with nullable contracts that puts rows that have a related contract
                // ahead of rows without one at the same address.
                if (Cache.GetParm<bool>("UsarDireccionFacturacion", Context))
                    facturasSeleccionadas = FacturasSectorActivo.Where(x => x.IsSelected == true).OrderBy(o => o.StrDireccionFacturacionEstructurada).ThenByDescending(x => x.IdContratoRelacionado).ToList();
                else
                    facturasSeleccionadas = FacturasSectorActivo.Where(x => x.IsSelected == true).OrderBy(o => o.StrDireccionEstructurada).ThenByDescending(x => x.IdContratoRelacionado).ToList();

                bool existeFormato = false;

                // The first selected invoice is rendered to a temporary PDF to prove a print
                // format exists. When nothing is selected, or no file is produced, the
                // missing-format error is added and printing stops with false.
                Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen pdfCheckDoc = facturasSeleccionadas.FirstOrDefault();
                if (pdfCheckDoc != null)
                {
                    var path = FileHelper.TemporalFile(Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(pdfCheckDoc.StrIdDocumento, Context), 0)).LocalPath + ".pdf";

                    await ReportFuncs.GenDocumentToPDFByIdAsync(pdfCheckDoc, pdfCheckDoc.StrIdDocumento, path, Context);

                    existeFormato = File.Exists(path);
                }

                if (!existeFormato)
                {
                    this.EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.GENERAL_NoHayFormatoParaImprimirONoExiste.Descripcion);
                    return false;
                }



                using (DapperContext dpCx = Cx.Clone(Context))
                {
                    ESPFacturacionSPool spool = new ESPFacturacionSPool(ClaveCiclo, ImpresoraActiva.Name, PapelSeleccionado, dpCx);
                    // FacturasPagina sets how many document ids fill a page, and
                    // JuntarRelacionados makes each invoice carry its related contract's invoice
                    // with it.
                    int intFacturasPagina = Cache.GetParm<int>("FacturasPagina", Context);
                    bool JuntarRelacionados = Cache.GetParm<bool>("JuntarRelacionados", Context);
                    Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen ultDocImpreso = null;

                    IdFacturasPaginaActual = new List<string>();
                    List<string> idsParaSpoolGeneral = new List<string>();

                    // Progress counts every selected invoice, including ones skipped below, since
                    // the finally block advances it for each.
                    Progreso.IniciarProgreso(facturasSeleccionadas.Count());

                    ErroresImprimiendo = new EstadoProceso();

                    foreach (var doc in facturasSeleccionadas)
                    {
                        // Rows already processed in this run, including related invoices taken
                        // along with an earlier one, are not kept again.
                        bool guardarAnticipos = false;

                        if (!doc.ProcesadoImpresion)
                            guardarAnticipos = true;

                        // With PrintCruceAnticipos off, a document is kept only when it has not
                        // been processed yet. With it on, it is kept only when it is unprocessed
                        // and VlrIncluyeAnticipos > 0. For example, an unprocessed invoice with 0
                        // in advances prints only when the option is off.
                        if (PrintCruceAnticipos)
                        {
                            if (doc.VlrIncluyeAnticipos > 0 && !doc.ProcesadoImpresion)
                                guardarAnticipos = true;
                            else
                                guardarAnticipos = false;
                        }

                        try
                        {
                            // A kept invoice is added to the current page and marked processed at
                            // once, so it cannot be taken twice.
                            if (guardarAnticipos)
                            {
                                idsParaSpoolGeneral.Add(doc.StrIdDocumento);
                                IdFacturasPaginaActual.Add(doc.StrIdDocumento);
                                doc.ProcesadoImpresion = true;

                                // With joining on, each kept invoice adds a second page entry: its
                                // related invoice's id, or null when none is found, so the page
                                // count grows by two per invoice.
                                if (JuntarRelacionados)
                                {
                                    string strIdDocRel = null;

                                    if (doc.IdContratoRelacionado != null)
                                    {

                                        // The related invoice is looked up among the listed rows
                                        // by contract number; once found it is marked processed,
                                        // so when the loop reaches it later it is skipped.
                                        var docR = FacturasSectorActivo.Where(x => x.NumContratoNumero == doc.IdContratoRelacionado).FirstOrDefault();

                                        if (docR != null)
                                        {
                                            strIdDocRel = docR.StrIdDocumento;
                                            docR.ProcesadoImpresion = true;
                                            idsParaSpoolGeneral.Add(strIdDocRel);
                                            // The related invoice's own PDF is removed from the
                                            // spool by its formatted name and group, since it now
                                            // travels with this one.
                                            spool.RemovePDFDocument(FormatearNombreDoc(docR), docR.NombreGrupo);
                                        }
                                    }

                                    IdFacturasPaginaActual.Add(strIdDocRel);
                                }
                                //se hace esta comparación aca para desgloar varios documentos
                                if (intFacturasPagina == IdFacturasPaginaActual.Count())
                                {
                                    try
                                    {
                                        PrintSettings ps = new PrintSettings();
                                        // When the page count reaches FacturasPagina exactly, the
                                        // current invoice is rendered to PDF bytes and spooled
                                        // under a name built from the cycle key and the server
                                        // time. For example, with FacturasPagina 2 and joining on,
                                        // each kept invoice fills a page by itself.
                                        byte[] pdfImage = await ReportFuncs.PrintDocumentToPDFByIdAsync(doc, doc.StrIdDocumento, ps, Context);

                                        if (pdfImage != null)
                                        {
                                            EstadoValidar.Join(await spool.SpoolToPdfFile($"FacturaCiclo{ClaveCiclo}_{SrvFuncs.NowOnServer(Context).ToANSI()}", doc.StrIdDocumento, FormatearNombreDoc(doc), doc.NombreGrupo, pdfImage, false));

                                            doc.BitEstadoImpreso = true;

                                            doc.IsSelected = false;

                                            // The matching sector's printed count goes up by one;
                                            // the lookup is by address group, and no row is
                                            // changed when none matches.
                                            var sec = Sectores.Where(x => x.IdGrupoDireccion == doc.IdGrupoDireccion).FirstOrDefault();

                                            if (sec != null)
                                            {
                                                sec.Impresos = sec.Impresos + 1;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        EstadoValidar.AddInconsistencia("Facturacion Ciclo", string.Empty, ex, TipoInconsistencia.Advertencia);
                                    }

                                    // The page lists start over after each rendered page, whether
                                    // or not the rendering succeeded.
                                    idsParaSpoolGeneral = new List<string>();
                                    IdFacturasPaginaActual = new List<string>();
                                    ultDocImpreso = doc;
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            ErroresImprimiendo.AddInconsistencia("Facturacion Ciclo", string.Format("No se pudo imprimir {0}, Contrato {1}", doc.StrIdDocumento, doc.NumContratoNumero), ex);
                        }
                        finally
                        {
                            // Progress moves for every invoice, kept, skipped or failed.
                            Progreso.NumeroTareasProcesadas++;
                        }



                    }

                    // Progress is set to complete once the loop ends.
                    Progreso.NumeroTareasProcesadas = Progreso.NumeroTareasAProcesar;

                    // Ids that never filled a whole page are printed together here; for example,
                    // FacturasPagina 2 without joining and three kept invoices leaves the third
                    // one for this call.
                    if (IdFacturasPaginaActual.Count > 0)
                    {
                        try
                        {
                            await EngineFuncs.PrintDocumentsInSinglePage(IdFacturasPaginaActual, Context);
                        }
                        catch (Exception ex)
                        {
                            EstadoValidar.AddInconsistencia("Facturacion Ciclo", string.Empty, ex, TipoInconsistencia.Advertencia);
                            ErroresImprimiendo.AddInconsistencia("Facturacion Ciclo", string.Format("No se pudo imprimir {0}, Contrato {1}", ultDocImpreso?.StrIdDocumento, ultDocImpreso?.NumContratoNumero));
                        }

                        idsParaSpoolGeneral = new List<string>();
                    }

                    // A last spool call with no document and the final flag set; its result is
                    // merged into the screen state like the per-page calls.
                    EstadoValidar.Join(await spool.SpoolToPdfFile($"FacturaCiclo{ClaveCiclo}_{SrvFuncs.NowOnServer(Context).ToANSI()}",null,null,null,null, true));

                    // When any invoice failed, the groups are reloaded and the unprinted invoices
                    // are selected again so the user can rerun the print, and an alert report with
                    // the failures is raised.
                    if (ErroresImprimiendo.TieneInconsistencias)
                    {
                        await ConsultarFacturasGrupoDirecciones(Context);

                        // Passing through Personalizada makes the assignment of NoImpresos a
                        // change even when that mode was already active, so the handler selects
                        // the unprinted rows again.
                        ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ServiciosPublicosBO.ModoSeleccionDocumentos.Personalizada).FirstOrDefault();
                        ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ServiciosPublicosBO.ModoSeleccionDocumentos.NoImpresos).FirstOrDefault();

                        ReporteInconsistencias = new EstadoProceso();

                        ReporteInconsistencias.AddInconsistencia("Facturacion Ciclo", "Se presentaron algunas inconsistencias al facturar, se le recomienda volver a ejecutar el proceso para los sectores seleccionados");
                        ReporteInconsistencias.Join(ErroresImprimiendo);
                        Alertar = true;
                    }


                }


            }

            return true;

        }

        /// <summary>
        /// Builds the file name of an invoice's PDF from the address, the MarcaEspecialFacturaESP
        /// mark and the contract number, following the same address parameter as the print
        /// ordering, and strips characters that are not allowed in file names. For example, address
        /// CL 5, mark M and contract 42 give CL 5 (M-42) before stripping. Spooling and removing
        /// related PDFs both use it, so the names match.
        /// </summary>
        public string FormatearNombreDoc(Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen doc)
        {
            string MarcaGen = Cache.GetParm<string>("MarcaEspecialFacturaESP", Context);

            if (Cache.GetParm<bool>("UsarDireccionFacturacion", Context))
                return FileHelper.RemoveSpecialFilenameChars(string.Format("{0} ({1}-{2})", doc.StrDireccionFacturacionEstructurada, MarcaGen.Trim(), doc.NumContratoNumero));
            else
                return FileHelper.RemoveSpecialFilenameChars(string.Format("{0} ({1}-{2})", doc.StrDireccionEstructurada, MarcaGen.Trim(), doc.NumContratoNumero));
        }

        /// <summary>
        /// Consulta los datos necesarios para realizar el preproceso y la facturación del ciclo ingresado
        /// </summary>
        private async Task ConsultarCiclo()
        {
            // Loads the cycle for ClaveCiclo; when the cycle is already invoiced the sectors and
            // groups are loaded straight away so it can be printed.
            Progreso.Ocupado = true;

            if (ClaveCiclo > 0)
            {
                CicloSeleccionado = await ESPRepository.GetCicloByIDAsync(ClaveCiclo, Context);

                if (CicloSeleccionado == null)
                    EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_NoExisteCilco.Descripcion);
                else
                {
                    // From here on every field edited on the loaded cycle is saved to the database
                    // by CicloSeleccionado_PropertyChanged.
                    CicloSeleccionado.PropertyChanged += CicloSeleccionado_PropertyChanged;

                    // The footer comes from the services module's document type, or stays empty
                    // when that type is not found.
                    Merlin_TiposDocumentos tipoDoc = await DataRepository.DocumentsRepository.GetTipoDocByModuleAsync(Modules.Servicios, Context);

                    if (tipoDoc != null)
                    {
                        PiePagina = tipoDoc.StrPiePagina;
                    }
                    else
                    {
                        PiePagina = string.Empty;
                    }

                    // Addresses are normalized before the sectors load, since that method is
                    // awaited here.
                    if (CicloSeleccionado.BitEstadoFacturado)
                    {
                        await NormalizarDirecciones();
                        await ConsultarSectores();
                        await ConsultarFacturasGrupoDirecciones(Context);
                    }
                }

                // Validation runs only for a positive key; a key of zero or less just clears the
                // busy flag.
                ValidarRequisitos();
            }

            Progreso.Ocupado = false;
        }

        /// <summary>
        /// Evento que ejecuta automáticamente la actualización en la base de datos de la propiedad asociada a los campos de Ciclo Seleccionado
        /// </summary>
        /// <param name="sender">Objeto que ejecuta el evento</param>
        /// <param name="e">Argumentos de la propiedad modificada</param>
        private async void CicloSeleccionado_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Writes only the changed column of the loaded cycle, named by the event, on a cloned
            // context, then revalidates because dates on the cycle feed the validation rules.
            using (DapperContext dpCx = Cx.Clone(Context))
            {
                await dpCx.UpdateAsync<Merlin_Ciclos>(CicloSeleccionado, new List<string>() { e.PropertyName });

                ValidarRequisitos();
            }
        }

        /// <summary>
        /// Verifica los requisitos de la pantalla para navegar entre la vista para realizar el preproceso y la vista de confirmación de facturas del ciclo
        /// </summary>
        public void ValidarRequisitos()
        {
            // Inconsistencies of the Servicios group survive this reset, so errors from
            // VerificarEventos and failed confirmations stay listed while the screen's own checks
            // are rebuilt from scratch.
            EstadoValidar.CleanAllExcept(GrupoInconsistencias.Servicios);

            if (ImpresoraActiva == null)
                EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.GENERAL_NoHasSeleccionadoUnaImpresora.Descripcion, TipoInconsistencia.Advertencia);

            if (ClaveCiclo == 0)
                EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FaltaCiclo.Descripcion);

            // A missing paper size is an error in PDF mode and a warning in the other modes.
            if (PapelSeleccionado == null)
                EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.GENERAL_PapelParaImprimir.Descripcion, ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.GenerarPDF ? TipoInconsistencia.Error : TipoInconsistencia.Advertencia);

            if (ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
            {
                if (NombresArchivosPDF == null)
                    EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.GENERAL_NadaParaImprimir.Descripcion);
            }

            // Including overdue suspended contracts needs a reprint-from cycle above zero and
            // below the current cycle; with ClaveCiclo 12, a value of 0, 12 or 15 is rejected and
            // 9 passes.
            if (IncluirFacturasMororosSuspendidos)
            {
                if (IdCicloReimprimirVencidosDesde == 0 || IdCicloReimprimirVencidosDesde >= ClaveCiclo)
                    EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_CicloReimprimirDebeSerMenorQueCicloActual.Descripcion);

            }

            // Count over a string counts characters, so a footer of 701 characters is rejected; a
            // null footer skips this check.
            if (PiePagina?.Count() > 700)
                EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.DOCUMENTO_ObservacionesMuyLargas.Descripcion);

            if (CicloSeleccionado != null)
            {
                // A cycle not yet invoiced must have both payment dates, and the dates must run in
                // order: billing date, then payment limit, then surcharge limit.
                if (!CicloSeleccionado.BitEstadoFacturado)
                {
                    if (CicloSeleccionado.DatFechaFacturacion > CicloSeleccionado.DatFechaLimitePago)
                        EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FechaLimitePagoMenorQueFechaFactura.Descripcion);

                    if (CicloSeleccionado.DatFechaLimitePagoRecargo < CicloSeleccionado.DatFechaLimitePago)
                        EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FechaRecargoMenorQueFechaLimitePago.Descripcion);

                    if (CicloSeleccionado.DatFechaLimitePago == null)
                        EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FaltaFechaLimiteDePago.Descripcion);

                    if (CicloSeleccionado.DatFechaLimitePagoRecargo == null)
                        EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FaltaFechaLimiteDePagoRecargo.Descripcion);

                }
                else
                {
                    // An invoiced cycle only needs a generation mode; the concept and footer
                    // checks below are skipped because they only matter before invoicing.
                    if (ModoGeneracionDocsActivo == null)
                        EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.SERVICIOSPUBLICOS_ModoGeneracionFacturasNoSeleccionado.Descripcion);

                    MostrarPaneles();
                    RefreshCommands();

                    return;
                }
            }
            else
                EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_NoExisteCilco.Descripcion);

            // A concept id of 0 means none was chosen in the search, and the preprocess needs one.
            if (IdConceptoTransaccional == 0)
                EstadoValidar.AddInconsistencia("Servicios públicos", Errors.DOCUMENTO_ConceptoTransaccionalDetalleNoValido.Descripcion);

            // A blank or missing footer is only a warning, so it does not block the preprocess by
            // itself.
            if (PiePagina?.Trim() == "" || PiePagina?.Trim() == null)
                EstadoValidar.AddInconsistencia("Servicios públicos", Errors.DOCUMENTO_SinObservaciones.Descripcion, TipoInconsistencia.Advertencia);


            MostrarPaneles();
            RefreshCommands();
        }

        /// <summary>
        /// Muestra los paneles dependiendo de los ajustes del ciclo del proceso de facturación
        /// </summary>
        private void MostrarPaneles()
        {
            // With any inconsistency, no mode or no cycle all panels are hidden. Otherwise PDF
            // mode shows the file panel, an invoiced cycle shows the sector invoices, and a cycle
            // not yet invoiced shows the preprocess; for example, direct mode on an invoiced cycle
            // with no inconsistencies shows the sector invoices panel.
            if (EstadoValidar.TieneInconsistencias || ModoGeneracionDocsActivo == null || CicloSeleccionado == null)
            {
                MostrarPanelArchivosPDF = false;
                MostrarPanelFacturasSector = false;
                MostrarPanelPreproceso = false;
            }
            else
            {
                if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
                {
                    MostrarPanelArchivosPDF = true;
                    MostrarPanelFacturasSector = false;
                    MostrarPanelPreproceso = false;
                }
                else
                {
                    if (CicloSeleccionado.BitEstadoFacturado)
                    {
                        MostrarPanelArchivosPDF = false;
                        MostrarPanelFacturasSector = true;
                        MostrarPanelPreproceso = false;
                    }
                    else
                    {
                        MostrarPanelArchivosPDF = false;
                        MostrarPanelFacturasSector = false;
                        MostrarPanelPreproceso = true;
                    }
                }
            }
        }

        /// <summary>
        /// Consulta y agrega cualquier error a las inconsistencias del proceso que encuentre si tiene suspensiones, finalizaciones y otros eventos pendientes por efectuar
        /// </summary>
        private async Task VerificarEventos()
        {
            // Each pending suspension or termination adds one error in the Servicios group,
            // reading contract number and user name followed by the description, so
            // ValidarRequisitos keeps it and confirmation stays blocked.
            List<Merlin_ServiciosEfectuados> eventos = await ESPRepository.GetSuspensionesFinalizacionesSinEfectuarAsync(Context);

            if (eventos.Count() > 0)
            {
                foreach (var evento in eventos)
                {
                    EstadoValidar.AddInconsistencia("Servicios públicos", $"{evento.Merlin_Contratos.NumContratoNumero}-{evento.Merlin_Contratos.StrNombreUsuario}: { Errors.SERVICIOSPUBLICOS_ContratoConSuspTerminacionPendienteEfectuar.Descripcion}", TipoInconsistencia.Error, GrupoInconsistencias.Servicios);
                }
            }
        }

        /// <summary>
        ///  Consulta las facturas del sector que se encuentra seleccionado y las lista en la aplicación para su posterior impresión o envío
        /// </summary>
        private async Task ConsultarFacturasSector()
        {
            // With no sector chosen the invoice list is replaced by an empty one rather than left
            // with the previous sector's rows.
            if (SectorActivo == null)
            {
                FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
                return;
            }

            Progreso.Ocupado = true;

            // Invoices are fetched for the loaded cycle and sector with the same overdue options
            // used for the sector list.
            FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(await ESPRepository.GetConfirmacionFacturaClicloBySectorAsync(CicloSeleccionado.NumClaveCiclo, SectorActivo.NumIdSector, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde, Context));

            // The unprinted rows are preselected; SeleccionarDocumentos is also called directly so
            // the new list is selected whether or not this assignment raised a change.
            ModoSeleccion = ModoSeleccionDocumentos.Where(x => x.IdEnum == ServiciosPublicosBO.ModoSeleccionDocumentos.NoImpresos).FirstOrDefault();

            SeleccionarDocumentos();

            Progreso.Ocupado = false;
        }

        private async Task ConsultarFacturasGrupoDirecciones(DapperContext context)
        {
            // Reloads the documents of the chosen address groups: in PDF mode the generated file
            // list, otherwise the invoices of each group, which replace the sector invoice list.
            // Nothing happens without chosen groups.
            if (GruposDireccionSeleccionados == null)
                return;

            if (GruposDireccionSeleccionados == null || ModoGeneracionDocsActivo == null)
            {
                GruposDireccionSeleccionados = null;
                return;
            }

            // The spool is built for a printer, so without one nothing is queried.
            if (ImpresoraActiva == null)
                return;

            Progreso.Ocupado = true;
            // Progress advances once per chosen group in both modes.
            Progreso.IniciarProgreso(GruposDireccionSeleccionados.Count());


            using (DapperContext dpCx = Cx.Clone(context))
            {
                ESPFacturacionSPool spool = new ESPFacturacionSPool(ClaveCiclo, ImpresoraActiva.Name, PapelSeleccionado, dpCx);

                if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.GenerarPDF)
                {
                    NombresArchivosPDF = new AsyncObservableCollection<PDFInfo>();

                    foreach (var item in GruposDireccionSeleccionados)
                    {
                        // Each group's generated PDF files are appended to one list; a group whose
                        // spool returns null adds an error naming the group, telling the user its
                        // PDFs were not generated.
                        List<PDFInfo> datos = spool.GetPDFList(item.NombreGrupo);

                        if (datos != null)
                        {
                            NombresArchivosPDF.AddRange(new AsyncObservableCollection<PDFInfo>(datos));
                        }
                        else
                        {
                            EstadoValidar.AddInconsistencia("Facturacion Ciclo", (item.NombreGrupo.Trim() + ": " + Errors.SERVICIOSPUBLICOS_NoSeHaGeneradoPDFSector.Descripcion), TipoInconsistencia.Error);
                        }

                        Progreso.NumeroTareasProcesadas++;
                    }
                }
                else
                {
                    FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();

                    foreach (var item in GruposDireccionSeleccionados)
                    {
                        // Each group's invoices for the loaded cycle are added one after another,
                        // then the unprinted ones are preselected as in ConsultarFacturasSector.
                        FacturasSectorActivo.AddRange(new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(await ESPRepository.GetConfirmacionFacturaClicloByGrupoDireccionAsync(CicloSeleccionado.NumClaveCiclo, item.IdGrupoDireccion.Value, context)));

                        Progreso.NumeroTareasProcesadas++;
                    }

                    ModoSeleccion = ModoSeleccionDocumentos.Where(x => x.IdEnum == ServiciosPublicosBO.ModoSeleccionDocumentos.NoImpresos).FirstOrDefault();

                    SeleccionarDocumentos();
                }

                Progreso.Ocupado = false;
            }
        }

        /// <summary>
        /// Shared rule for the print, e-mail and DIAN commands: the loaded cycle must already be
        /// invoiced, the screen must have no inconsistencies and a printer must be chosen.
        /// </summary>
        private bool CicloCanBePrinted()
        {
            if (CicloSeleccionado != null)
                return CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias && ImpresoraActiva != null;

            return false;
        }
        #endregion

    }
}
