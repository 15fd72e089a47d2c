using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Settings for one engine document: module, capture mode, tags, operation types, totalling and
    /// commands.
    /// </summary>
    public class EngineConfig : BaseModelPrimario
    {
        private string _Explicacion;
        private ModeloCapturaPedidos _ModeloCapturaPedido;
        private bool _UsuarioPuedeCambiarConceptotrans;
        private List<Modules> _DocsOtrosModulosQuePuedeProcesar;
        private bool _CapturarDocumentoBaseNota;
        
        /// <summary>
        /// Starts with a fresh process state so validation never reads a null.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
        /// <summary>
        /// Zero means no module value has been assigned yet.
        /// </summary>
        public Modules Module { get; set; } = 0;
        public EngineDocumentMode ModoDummie { get; set; } = 0;
        /// <summary>
        /// Defaults to processing as a document.
        /// </summary>
        public ModoProcesamiento ModoProcesamiento { get; set; } = ModoProcesamiento.EsDocumento;

        public List<EvvaRexTags> Tags { get; set; } = new List<EvvaRexTags>();

        /// <summary>
        /// Opens a new window on confirm unless a caller turns it off.
        /// </summary>
        public bool AbrirNuevaVentanaAlConfirmar { get; set; } = true;

        public EngineConfig()
        {
            // Goes through the notifying setter, so the user may change the transaction concept by
            // default.
            UsuarioPuedeCambiarConceptotrans = true;
        }
        public string Explicacion { get => _Explicacion; set => SetProperty(ref _Explicacion, value); }
        public ModeloCapturaPedidos ModeloCapturaPedido { get => _ModeloCapturaPedido; set => SetProperty(ref _ModeloCapturaPedido, value); }

        /// <summary>
        /// Indica si el usuario puede cambiar 
        /// </summary>
        public bool UsuarioPuedeCambiarConceptotrans { get => _UsuarioPuedeCambiarConceptotrans; set => SetProperty(ref _UsuarioPuedeCambiarConceptotrans, value); }

        public decimal IdTercero { get; set; }
        public decimal IdTerceroCondicionesComerciales { get; set; }
        public int IdTipoDocumento { get; set; }

        /// <summary>
        /// Separate from Module; Module defaults to zero while this one has no initializer.
        /// </summary>
        public Modules FlagsModule { get; set; }

        public int CustomizationID { get; set; }
        public string Credentials { get; set; }

        public Merlin_Contratos Tercero { get; set; }

        public Merlin_Modulos Modulo { get; set; }

        /// <summary>
        /// Null until assigned; no empty list is created.
        /// </summary>
        public List<Modules> DocsOtrosModulosQuePuedeProcesar { get => _DocsOtrosModulosQuePuedeProcesar; set => SetProperty(ref _DocsOtrosModulosQuePuedeProcesar,value); }
        public Merlin_ParametrosEmpresa_x_Modulo ParametrosEmpresa_X_Modulo { get; set; }
        public Merlin_ParametrosEmpresa_Estaciones Estacion { get; set; }
        public bool ForzarConservarDummies { get; set; }

        public IEngineBehavior Behavior { get; set; }
        public Merlin_TiposDocumentos_Resoluciones ResolucionDeFacturacion { get; set; }
        public string IdDocumentoCruce { get; set; }
        public string DocumentoBaseNota { get; set; }
        public bool CapturarDocumentoBaseNota { get => _CapturarDocumentoBaseNota; set => SetProperty(ref _CapturarDocumentoBaseNota, value); }
        /// <summary>
        /// Commands and CommandCreatorFuncs start null; callers must assign them before
        /// enumerating.
        /// </summary>
        private List<DelegateCommandBase> _Commands;
        public List<DelegateCommandBase> Commands { get => _Commands; set => SetProperty(ref _Commands, value);}
        /// <summary>
        /// Factories that build commands per document; see CommandSetElement for the sync or async
        /// choice.
        /// </summary>
        public List<CommandSetElement> CommandCreatorFuncs { get; set; }
        public List<EvvaRexTagsGroups> GruposEtiquetas { get; set; }
        public string EngineDocumentViewTaskId { get; set; }
        public List<EngineCapturesEnum> CapturasAdicionales { get; set; }

        public ParametrosGeneralesDyP ParametrosDyP { get; set; }

        public bool ForzarProcesamiendoDeComandos { get; set; }
        public bool AddToLog { get; set; }
        /// <summary>
        /// The movement table the module keeps its lines in (set when the document is created or loaded).
        /// </summary>
        public OrigenDelMovimiento OrigenMov { get; set; }
        private ModoTotalizar _ModoTotalizar;
        /// <summary>
        /// Raises change notification through SetProperty, unlike the plain auto-properties around
        /// it.
        /// </summary>
        public ModoTotalizar ModoTotalizar { get => _ModoTotalizar; set => SetProperty(ref _ModoTotalizar, value); }

        /// <summary>
        /// Establece si el engine debe cerrar la ventana al confirmar.
        /// </summary>
        public bool CerrarVentanaAlConfirmar { get; set; }

        /// <summary>
        /// Indica que el documento es un documento Http, porque al abrirlo debe capturar las teclas y emular la accion de enter
        /// </summary>
        public bool DocumentoHttp { get; set; }

        private List<EvvaRex_Tags> _TiposOperacionDisponibles;
        /// <summary>
        /// The operation types offered; the chosen one is kept in TipoOperacionSeleccionada.
        /// </summary>
        public List<EvvaRex_Tags> TiposOperacionDisponibles { get => _TiposOperacionDisponibles; set => SetProperty(ref _TiposOperacionDisponibles, value); }
        private EvvaRex_Tags _TipoOperacionSeleccionada;
        public EvvaRex_Tags TipoOperacionSeleccionada { get => _TipoOperacionSeleccionada; set => SetProperty(ref _TipoOperacionSeleccionada, value); }
        private bool _UsuarioPuedeCambiarTipoOperacion;
        /// <summary>
        /// Defaults to false, so the operation type is fixed unless enabled.
        /// </summary>
        public bool UsuarioPuedeCambiarTipoOperacion { get => _UsuarioPuedeCambiarTipoOperacion; set => SetProperty(ref _UsuarioPuedeCambiarTipoOperacion, value); }

        /// <summary>
        /// True when the module of the document moves inventory (Merlin_Modulos.BitAfectaInventario).
        /// </summary>
        public bool ModuleAfectaInventario => Modulo?.BitAfectaInventario ?? false;

        /// <summary>
        /// True when the document's behavior keeps the costs of its lines.
        /// </summary>
        public bool ModuleAfectaCostos => Behavior?.ManejaCostos ?? false;

        /// <summary>
        /// Whether the order's reserve lines update the inventory when the order is being put
        /// together; off unless the document turns it on.
        /// </summary>
        public PedidoActInventario ActInventario { get; set; } = new PedidoActInventario();

        /// <summary>
        /// Changes the processing mode; with recalcular, listeners of the configuration are told
        /// so that they work the document out again in the new mode.
        /// </summary>
        public void SetModoProc(ModoProcesamiento modo, bool recalcular = true)
        {
            ModoProcesamiento = modo;
            if (recalcular)
                OnPropertyChanged(nameof(ModoProcesamiento));
        }

        /// <summary>
        /// Transaction type of the document (a RepoNamesCommon.Merlin_TiposTransaccionales name),
        /// read where the processing mode follows the type; null keeps the current mode.
        /// </summary>
        public string TipoDoc { get; set; }

        /// <summary>
        /// Promotions in force for the document; none until they are loaded.
        /// </summary>
        public PromocionesDocumento Promociones { get; set; } = new PromocionesDocumento();

        /// <summary>
        /// True when the line's item is in a promotion of the document, giving the promotion's
        /// discount rate; otherwise the rate is 0.
        /// </summary>
        public bool ItemIsInPromo(IDetalleMovimiento det, out decimal tasaPromo)
        {
            tasaPromo = 0;
            return det != null && Promociones?.TasasPorItem != null && Promociones.TasasPorItem.TryGetValue(det.NumIdConcepto, out tasaPromo);
        }
    }

    /// <summary>
    /// Inventory update of an order: Active when its reserve lines are saved to inventory.
    /// </summary>
    public class PedidoActInventario
    {
        public bool Active { get; set; }
    }
}
