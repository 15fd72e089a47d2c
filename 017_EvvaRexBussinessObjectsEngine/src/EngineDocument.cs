using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// El documento encabezado.
    /// </summary>
    public partial class EngineDocument : BaseModel
    {

        public class DocumentChangedEventArgs : EventArgs
        {
            public string LastPropertyName { get; set; }

            public List<string> PropertiesChanged { get; set; }

            public object ChangedObject { get; set; }
            public DocumentChangedEventArgs(string propertyName, object changedObject)
            {
                this.LastPropertyName = propertyName;
                this.ChangedObject = changedObject;
            }

            public DocumentChangedEventArgs(List<string> propertiesChanged, object changedObject)
            {
                this.PropertiesChanged = propertiesChanged;
                // With a list of properties, LastPropertyName is the last one, or null when the
                // list is empty or null.
                this.LastPropertyName = propertiesChanged?.LastOrDefault();
                this.ChangedObject = changedObject;
            }
        }

        public EngineDocument(EngineConfig config, DapperContext context)
        {
            Context = context;
            Config = config;
            // A document marked DocumentoHttp is treated as a web service request, which turns off
            // cash line handling in MovCaja_PropertyChanged.
            this.RequestSource = config.DocumentoHttp ? RequestSource.WebService : default(RequestSource);
            this.PropertyChanged += EngineDocument_PropertyChanged;
            FieldsToRefreshHeader = new List<string>();
            FieldsToUpdateHeader = new List<string>();
            FieldsToUpdateDetail = new List<string>();
            FieldsToRefreshDetail = new List<string>();
            SaldosInventario = new List<EngineSaldoInventario>();
            ReferencedDocuments = new List<EngineReferencedDocument>();
            Tickets = new List<AuthorizeRequest>();
            Progreso = new ProgresoTarea();
            // The withholding debouncer lives as long as the document with an 800 ms wait; the
            // header debouncers are created when their header is set.
            WithholdingDebouncer = new Debouncer(this, DebouncedWithholdingsExecutionAsync, new List<string>(), 800);
            // A new document is ready, so its first save can move it to Working.
            ProcessState = DocProcessState.Ready;
        }

        /// <summary>
        /// Debounce que espera a que el usuario deje de cambiar campos del header.
        /// </summary>
        public Debouncer HeaderDebouncer { get; set; }

        /// <summary>
        /// Debounce del header auxiliar de pedidos: espera a que el usuario deje de
        /// cambiar campos de Merlin_MovimientoDocumentos_Pedidos_Enc antes de revalidar.
        /// </summary>
        public Debouncer HeaderAuxPedidosDebouncer { get; set; }

        /// <summary>
        /// Debounce que espera a que terminen los cambios en los totales del documento.
        /// Cuando se cumple el tiempo ejecuta el codigo en WithholdingsRecalcTask.
        /// </summary>
        public Debouncer WithholdingDebouncer { get; set; }

        /// <summary>
        /// Marca que indica si la funcion WithholdingsRecalcTask tiene cambios por ejecutar.
        /// </summary>
        public bool WithholdingsDirty { get; set; }

        /// <summary>
        /// Delegado que recibe el detalle guardado, la propiedad y la operacion realizada
        /// </summary>
        public Func<IDetalleMovimiento, string, CrudOperation, Task> ItemSavedCallback { get; set; }

        /// <summary>
        /// Marca que las condiciones de cartera se manejaran como advertencia y se debe permitir avanzar
        /// aunque la condicion no se cumpla
        /// </summary>
        public bool CondicionesCarteraComoAdvertencia { get; set; }

        public bool GenerandoRegistroCaja { get; set; }

        /// <summary>
        /// Marca que indica si esta cargando datos del documento desde la base de datos.
        /// </summary>
        public bool Loading { get; set; }

        private bool _SavingHeader;
        public bool SavingHeader
        {
            get { return _SavingHeader; }
            set { SetProperty(ref _SavingHeader, value); }
        }

        private int _inpcSuppressDepth;

        /// <summary>
        /// Suprime las notificaciones INotifyPropertyChanged del encabezado.
        /// Debe llamarse en pares con UnlockHeaderInpc: el conteo evita que una región
        /// anidada restablezca el flag dentro de otra ya abierta.
        /// </summary>
        public void LockHeaderInpc()
        {
            // Only the first of a set of nested locks sets the flag; Interlocked keeps the count
            // correct when lock and unlock run on different threads.
            if (Interlocked.Increment(ref _inpcSuppressDepth) == 1)
                Header.DontHandleOnPropertyChanged = true;
        }

        /// <summary>
        /// Cierra una apertura hecha con LockHeaderInpc. Solo al cerrar la última región
        /// anidada se restablece el flag.
        /// </summary>
        public void UnlockHeaderInpc()
        {
            // Only the call that closes the outermost region gets past this check; inner unlocks
            // leave DontHandleOnPropertyChanged set.
            if (Interlocked.Decrement(ref _inpcSuppressDepth) > 0)
                return;
            // Forces the counter back to zero in case more unlocks than locks were made, so a
            // later LockHeaderInpc starts from one again and sets the flag.
            _inpcSuppressDepth = 0;
            Header.DontHandleOnPropertyChanged = false;
        }

        /// <summary>
        /// Id del empaque, este Id es solo para facilitar el proceso de cargar datos al empaque
        ///y no necesariamente debe venir establecido
        /// </summary>
        public int IdEmpaque { get; set; }

        /// <summary>
        /// Función que se ejecuta en cuando se cumple el tiempo del Debouncer
        /// </summary>
        public Func<EngineDocument, Task> TimeredTask { get; set; }

        /// <summary>
        /// Función que se ejecuta en cuando se cumple el tiempo del Debouncer de Withholdings
        /// </summary>
        public Func<EngineDocument, Task> WithholdingsRecalcTask { get; set; }

        /// <summary>
        /// Dispara el debounce de recalculo de retenciones.
        /// </summary>
        public void RequestWithholdingsRecalc(string reason)
        {
            // Set before queuing so the debounced run sees pending work even if several requests
            // are merged into one pass.
            WithholdingsDirty = true;
            WithholdingDebouncer.AddDebounceItem(reason);
        }

        private bool _RequiereCaja;
        /// <summary>
        /// Indica si el documento requiere caja para guardar
        /// </summary>
        public bool RequiereCaja
        {
            get
            {
                return _RequiereCaja;
            }
            set
            {
                SetProperty(ref _RequiereCaja, value);
            }
        }

        /// <summary>
        /// Inconsistcias
        /// </summary>
        public EstadoProceso Errors
        {
            get
            {
                EstadoProceso estado = new EstadoProceso(this);
                // Unlike GetEstado, only detail lines with inconsistencies are joined here.
                estado.JoinSimple(this);
                estado.JoinSimple(Header);
                Detail.Where(x => x.EstadoValidar.TieneInconsistencias).ToList().ForEach((mov) =>
                {
                    estado.JoinSimple(mov);
                });

                return estado;
            }
        }

        private bool _IsValid;
        /// <summary>
        /// Indica si el documento es válido para guardar.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Unlike CanBeSaved, this ignores cash lines, process state and empty detail; the
                // setter stores a value the getter never reads.
                return Header != null && Detail != null
                         && !EstadoValidar.TieneInconsistencias
                         && !Header.EstadoValidar.TieneInconsistencias
                         && Detail.Count(x => x.EstadoValidar.TieneInconsistencias) == 0;
            }
            set
            {
                SetProperty(ref _IsValid, value);
            }
        }

        /// <summary>
        /// Verifica si se pueden guardar los datos, que aunque no estén completos no se elimina la transaccion
        /// </summary>
        public bool CanSaveRecords
        {
            get
            {
                // Allows saving a partial record: detail-line inconsistencies are not checked
                // here, only the document and header.
                return Header != null && Detail != null
                         && !EstadoValidar.TieneInconsistencias
                         && !Header.EstadoValidar.TieneInconsistencias;
            }
        }

        private bool _MostrarAIU;
        /// <summary>
        /// Indica si se deben mostrar los AIU
        /// </summary>
        public bool MostrarAIU
        {
            get
            {
                return _MostrarAIU;
            }
            set
            {
                SetProperty(ref _MostrarAIU, value);
            }
        }

        private bool _EsperandoProcesoRemoto;

        public bool EsperandoProcesoRemoto
        {
            get
            {
                return _EsperandoProcesoRemoto;
            }
            set
            {
                SetProperty(ref _EsperandoProcesoRemoto, value);
            }
        }

        private bool _CanBeModified;
        /// <summary>
        /// Indica si la fila que se esta editando se permite modificar
        /// </summary>
        public bool CanBeModified
        {
            get
            {
                return _CanBeModified;
            }
            set
            {
                SetProperty(ref _CanBeModified, value);
            }
        }

        /// <summary>
        /// Conexión a la base de datos.
        /// </summary>
        public DapperContext Context { get; set; }

        /// <summary>
        /// Id del documento
        /// </summary>
        public string IdDocumento { get; set; }

        /// <summary>
        /// Lista de campos del encabezado que disparan debounce y procesada por PerformPropertyChangedUpdatesAsync  
        /// </summary>
        public List<string> FieldsToRefreshHeader { get; set; }

        /// <summary>
        /// Lista de campos del encabezado que se deben actualizar en la base de datos.
        /// </summary>
        public List<string> FieldsToUpdateHeader { get; set; }

        /// <summary>
        /// Lista de campos del detalle que dispara debounce y procesada por PerformPropertyChangedUpdatesAsync 
        /// </summary>
        public List<string> FieldsToRefreshDetail { get; set; }

        /// <summary>
        /// Lista de campos del detalle que se deben actualizar en la base de datos.
        /// </summary>
        public List<string> FieldsToUpdateDetail { get; set; }

        public void AddToUpdateHeaderList(string fieldName)
        {
            this.FieldsToUpdateHeader.Add(fieldName);
        }

        public void AddToUpdateDetailList(string fieldName)
        {
            this.FieldsToUpdateDetail.Add(fieldName);
        }

        public void AddToRefreshDetailList(string fieldName)
        {
            this.FieldsToRefreshDetail.Add(fieldName);
        }

        public void AddToRefreshDetailList(List<string> fields)
        {
            this.FieldsToRefreshDetail.AddRange(fields);
        }
        public void AddToRefreshAndUpdateDetailList(string fieldName)
        {
            this.FieldsToRefreshDetail.Add(fieldName);
            this.FieldsToUpdateDetail.Add(fieldName);
        }

        public TimeSpan HeaderValidationDebounce { get; set; } = TimeSpan.FromMilliseconds(250);
        private CancellationTokenSource _HeaderValidationCts;
        private object _LastHeaderChangeSender;
        private readonly object _HeaderValidationLock = new object();
        private readonly HashSet<string> _PendingHeaderFields = new HashSet<string>();

        public bool INPC_LockedState { get; set; } = false;

        /// <summary>
        /// Devuelve el valor (GET) o define (TOGGLE) el control deseado.
        /// </summary>
        public enum EngineDocControValueTypes
        {
            RetencionesOtrosDocumentos
        };

        /// <summary>
        /// Permite registrar y obtener controles de la vista correspondiente al Documento.
        /// </summary>
        public Dictionary<EngineDocControValueTypes, object> ControlValues { get; set; } = new Dictionary<EngineDocControValueTypes, object>();

        private EngineTotals _Totals;
        /// <summary>
        /// Totales del documento.
        /// </summary>
        public EngineTotals Totals
        {
            get
            {
                return _Totals;
            }
            set
            {
                // Detaches from the old totals before replacing them, so an old totals object can
                // no longer start a withholding recalculation.
                if (_Totals != null)
                    _Totals.PropertyChanged -= Totals_PropertyChanged;
                SetProperty(ref _Totals, value);
                if (_Totals != null)
                    _Totals.PropertyChanged += Totals_PropertyChanged;
            }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Header;
        /// <summary>
        /// Encabezado del documento.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc Header
        {
            get
            {
                return _Header;
            }
            set
            {
                SetProperty(ref _Header, value);
            }
        }

        private Merlin_MovimientoDocumentos_Pedidos_Enc _HeaderAuxPedidos;
        /// <summary>
        /// Encabezado auxiliar de pedidos.
        /// </summary>
        public Merlin_MovimientoDocumentos_Pedidos_Enc HeaderAuxPedidos
        {
            get
            {
                return _HeaderAuxPedidos;
            }
            set
            {
                SetProperty(ref _HeaderAuxPedidos, value);
            }
        }

        private AsyncObservableCollection<MovimientoBase> _Detail;
        /// <summary>
        /// Detalle del documento.
        /// </summary>
        public virtual AsyncObservableCollection<MovimientoBase> Detail
        {
            get
            {
                return _Detail;
            }
            set
            {
                SetProperty(ref _Detail, value);
            }
        }

        private MovimientoBase _DetailSelectedItem;
        /// <summary>
        /// Elemento seleccionado del detalle.
        /// </summary>
        public MovimientoBase DetailSelectedItem
        {
            get
            {
                return _DetailSelectedItem;
            }
            set
            {
                SetProperty(ref _DetailSelectedItem, value);
            }
        }

        private AsyncObservableCollection<Merlin_Movimientos_GuiaTpte> _DetailGuiaEmpaque;
        /// <summary>
        /// Detalle de la guia de empaque
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_GuiaTpte> DetailGuiaEmpaque
        {
            get
            {
                return _DetailGuiaEmpaque;
            }
            set
            {
                SetProperty(ref _DetailGuiaEmpaque, value);
            }
        }

        private Merlin_Movimientos_GuiaTpte _DetalleBaseGuiaTpte;
        /// <summary>
        /// Detalle base de la guia de transporte cuando se debe averiguar si la factura tine factura con fondo comun
        /// </summary>
        public Merlin_Movimientos_GuiaTpte DetalleBaseGuiaTpte
        {
            get
            {
                return _DetalleBaseGuiaTpte;
            }
            set
            {
                SetProperty(ref _DetalleBaseGuiaTpte, value);
            }
        }

        private AsyncObservableCollection<Merlin_Movimientos_Produccion> _ProductionDetail;
        /// <summary>
        /// Detalle de la orden de produccion.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Produccion> ProductionDetail
        {
            get
            {
                return _ProductionDetail;
            }
            set
            {
                SetProperty(ref _ProductionDetail, value);
            }
        }

        private List<Merlin_vw_Produccion_FT_Materiales_Producir> _FichaTecnicaProduccionCompleta;
        /// <summary>
        /// Every material of the technical sheets being produced (all levels), which the bill of
        /// materials explosion looks items up in.
        /// </summary>
        public List<Merlin_vw_Produccion_FT_Materiales_Producir> FichaTecnicaProduccionCompleta
        {
            get => _FichaTecnicaProduccionCompleta;
            set => SetProperty(ref _FichaTecnicaProduccionCompleta, value);
        }

        private ModoGenerarOP _ModoGenerarOrdenProduccion;
        /// <summary>
        /// Modo OP a generar (TENER EN CUENTA QUE SI ES POR PEDIDO SOLO SE GENERA UNA ORDEN).
        /// </summary>
        public ModoGenerarOP ModoGenerarOrdenProduccion
        {
            get
            {
                return _ModoGenerarOrdenProduccion;
            }
            set
            {
                SetProperty(ref _ModoGenerarOrdenProduccion, value);
            }
        }

        /// <summary>
        /// Saldo del inventario del código de la referencia.
        /// </summary>
        public List<EngineSaldoInventario> SaldosInventario { get; set; }

        /// <summary>
        /// Documentos referenciados.
        /// </summary>
        public List<EngineReferencedDocument> ReferencedDocuments { get; set; }

        private AsyncObservableCollection<Merlin_Movimientos_Otros> _OtrosMov;
        /// <summary>
        /// Otros Documentos de los relacionados
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Otros> OtrosMov
        {
            get
            {
                return _OtrosMov;
            }
            set
            {
                SetProperty(ref _OtrosMov, value);
            }
        }

        private AsyncObservableCollection<Merlin_Movimientos_Caja> _MovimientoCaja;
        /// <summary>
        /// Movimiento de caja.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Caja> MovimientoCaja
        {
            get
            {
                return _MovimientoCaja;
            }
            set
            {
                SetProperty(ref _MovimientoCaja, value);
            }
        }

        private decimal? _LastManualCajaNumIdTransaccion;

        /// <summary>
        /// NumIdTransaccion del último movimiento de caja modificado manualmente por el usuario.
        /// Se actualiza sólo con las ediciones manuales, no con las del balanceo automático, y se
        /// borra cuando la fila anclada se elimina de MovimientoCaja.
        /// </summary>
        public decimal? LastManualCajaNumIdTransaccion
        {
            get { return _LastManualCajaNumIdTransaccion; }
            private set { SetProperty(ref _LastManualCajaNumIdTransaccion, value); }
        }

        /// <summary>
        /// Bandera transitoria que indica que una edición a MovimientoCaja viene del
        /// balanceo interno, no del usuario. Evita fijar el ancla manual con cambios internos.
        /// </summary>
        public bool BalancingCaja { get; set; }

        /// <summary>
        /// Dispara cuando cambia el ancla de caja personalizada (ya sea porque el usuario
        /// modificó una fila manualmente, o porque se eliminó la fila anclada).
        /// </summary>
        public event EventHandler ManualCajaAnchorChanged;

        /// <summary>
        /// Resuelve la fila actual que el ancla <see cref="LastManualCajaNumIdTransaccion"/>
        /// referencia dentro de <see cref="MovimientoCaja"/>.
        /// </summary>
        public Merlin_Movimientos_Caja ResolveManualCajaAnchor()
        {
            if (MovimientoCaja == null) return null;
            // The stored row reference is tried first because it still identifies a row whose
            // NumIdTransaccion is null or zero, for example one not yet saved.
            if (_LastManualCajaRow != null && MovimientoCaja.Contains(_LastManualCajaRow)) return _LastManualCajaRow;
            // The id fallback applies only to positive ids; null never compares greater than zero,
            // so an anchor with no id cannot match an unsaved row that also has none.
            if (LastManualCajaNumIdTransaccion > 0)
                return MovimientoCaja.FirstOrDefault(x => x.NumIdTransaccion == LastManualCajaNumIdTransaccion);
            return null;
        }

        /// <summary>
        /// Marca un movimiento de caja como el ancla manual (referencia exacta + NumIdTransaccion).
        /// </summary>
        public void SetManualCajaAnchor(Merlin_Movimientos_Caja det)
        {
            if (det == null) return;
            _LastManualCajaRow = det;
            LastManualCajaNumIdTransaccion = det.NumIdTransaccion;
            ManualCajaAnchorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Borra el ancla manual (referencia + NumIdTransaccion).
        /// </summary>
        public void ClearManualCajaAnchor()
        {
            _LastManualCajaRow = null;
            LastManualCajaNumIdTransaccion = null;
            ManualCajaAnchorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True cuando el ancla manual referencia exactamente a esta fila (compara por referencia y
        /// por NumIdTransaccion).
        /// </summary>
        public bool IsManualCajaAnchor(Merlin_Movimientos_Caja det)
        {
            if (det == null) return false;
            if (_LastManualCajaRow != null && det == _LastManualCajaRow) return true;
            // Matches by reference first, then by id. Zero or null ids never match, so two unsaved
            // rows are not taken for the same anchor.
            return LastManualCajaNumIdTransaccion > 0 && det.NumIdTransaccion == LastManualCajaNumIdTransaccion;
        }

        /// <summary>
        /// Suscripción a cambios de filas de MovimientoCaja. Filtra para que el balanceo
        /// automático (BalancingCaja) no afecte el ancla del usuario.
        /// </summary>
        private async void MovCaja_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loading || EventsDisabled) return;
            Merlin_Movimientos_Caja det = sender as Merlin_Movimientos_Caja;
            // Ignores changes raised while the row is validating, so changes written by
            // ValidateDetCaja itself do not start validation again.
            if (det == null || det.Validando) return;
            // Documents built from a web service request skip all cash validation on field
            // changes.
            if (RequestSource == RequestSource.WebService) return;

            // Only user edits to the amount or payment method move the anchor. Changes made while
            // BalancingCaja or ActualizandoGui is set are ignored, so automatic balancing never
            // takes the anchor from the row the user chose.
            if (!BalancingCaja && !det.ActualizandoGui
                && (e.PropertyName == nameof(Merlin_Movimientos_Caja.NumValorMonedaTransaccion)
                 || e.PropertyName == nameof(Merlin_Movimientos_Caja.IntIdmedioPago)))
            {
                SetManualCajaAnchor(det);
            }

            // Validation runs after the anchor is updated, so the behaviour can already see which
            // row the user touched last.
            await Config.Behavior.ValidateDetCaja(this, det, e.PropertyName);

            //Actualizamos la caja seleccionada
            this.CajaSeleccionada = MovimientoCaja.FirstOrDefault()?.Merlin_cajas;
            //Notificamos que alguna propiedad han cambiado
            OnDocumentChanged(e.PropertyName, sender);
        }

        private Merlin_Movimientos_Caja _LastManualCajaRow;

        private void MovimientoCaja_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Merlin_Movimientos_Caja bg)
                    {
                        // New cash lines take the header's document id, so Header must already be
                        // set before rows are added.
                        bg.StrIdDocumento = Header.StrIdDocumento;
                        bg.PropertyChanged += MovCaja_PropertyChanged;
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    if (item is Merlin_Movimientos_Caja bg)
                    {
                        // Removing the anchored row clears the anchor, so ResolveManualCajaAnchor
                        // never returns a row that is no longer in the collection.
                        if (this.IsManualCajaAnchor(bg)) ClearManualCajaAnchor();
                        bg.PropertyChanged -= MovCaja_PropertyChanged;
                    }
                }
            }

            // Si la colección queda con 1 o menos filas, ya no tiene sentido mantener el ancla.
            if (MovimientoCaja == null || MovimientoCaja.Count <= 1) ClearManualCajaAnchor();
        }

        private Merlin_cajas _CajaSeleccionada;
        /// <summary>
        /// Caja seleccionada.
        /// </summary>
        public Merlin_cajas CajaSeleccionada
        {
            get
            {
                return _CajaSeleccionada;
            }
            set
            {
                SetProperty(ref _CajaSeleccionada, value);
            }
        }

        public void Refresh()
        {
            this.HeaderIsValid = !Header.EstadoValidar.TieneInconsistencias;
        }

        private EngineConfig _Config;
        /// <summary>
        /// Configuración del documento actual.
        /// </summary>
        public EngineConfig Config
        {
            get
            {
                return _Config;
            }
            set
            {
                SetProperty(ref _Config, value);
            }
        }

        private Merlin_Modulos_BehaviorsEncabezado _HeaderFlags;
        /// <summary>
        /// Configuración del encabezado.
        /// </summary>
        public Merlin_Modulos_BehaviorsEncabezado HeaderFlags
        {
            get
            {
                return _HeaderFlags;
            }
            set
            {
                SetProperty(ref _HeaderFlags, value);
            }
        }

        private Merlin_Modulos_BehaviorsDetalle _DetailFlags;
        /// <summary>
        /// Configuración del detalle.
        /// </summary>
        public Merlin_Modulos_BehaviorsDetalle DetailFlags
        {
            get
            {
                return _DetailFlags;
            }
            set
            {
                SetProperty(ref _DetailFlags, value);
            }
        }

        private Merlin_Modulos_BehaviorsTotales _TotalFlags;
        /// <summary>
        /// Configuración de los totales.
        /// </summary>
        public Merlin_Modulos_BehaviorsTotales TotalFlags
        {
            get
            {
                return _TotalFlags;
            }
            set
            {
                SetProperty(ref _TotalFlags, value);
            }
        }

        private IProgreso _Progreso;
        /// <summary>
        /// Progreso de la tarea actual.
        /// </summary>
        public IProgreso Progreso
        {
            get
            {
                return _Progreso;
            }
            set
            {
                SetProperty(ref _Progreso, value);
            }
        }

        private SaldoCarteraResumido _SaldoCartera;

        public SaldoCarteraResumido SaldoCartera
        {
            get
            {
                return _SaldoCartera;
            }
            set
            {
                SetProperty(ref _SaldoCartera, value);
            }
        }


        private RetencionesInfo _InfoRetenciones;
        /// <summary>
        /// Información de cálculo de retenciones.
        /// </summary>
        public RetencionesInfo InfoRetenciones
        {
            get
            {
                return _InfoRetenciones;
            }
            set
            {
                SetProperty(ref _InfoRetenciones, value);
            }
        }

        /// <summary>
        /// Fuente desde donde se realiza el request
        /// </summary>
        public RequestSource RequestSource { get; set; }

        /// <summary>
        /// Medio de pago en uso.
        /// </summary>
        public int IdMedioPago { get; set; }


        /// <summary>
        /// Documento de códigos usado para estadísticas.
        /// </summary>
        public CodeStatsGrouop DocStats { get; set; }

        /// <summary>
        /// Establece la forma de recuperar el valor de cada control de la vista.
        /// </summary>
        /// <typeparam name="T">Tipo de dato.</typeparam>
        /// <param name="controlValueType">Tipo de control.</param>
        /// <returns></returns>
        public T GetControlValue<T>(EngineDocControValueTypes controlValueType)
        {
            if (ControlValues.ContainsKey(controlValueType))
            {
                object ctrlValue = ControlValues[controlValueType];
                // Throws InvalidCastException when the stored value is not of type T; a missing
                // key returns default(T).
                return (T)ctrlValue;
            }
            else return default;
        }

        private ParametrosProduccion _ParmsProduccion;

        /// <summary>
        /// Indica la parametrizacion de produccion para las referencias que llegan a guardar una seccion de produccion.
        /// </summary>
        public ParametrosProduccion ParmsProduccion
        {
            get
            {
                return _ParmsProduccion;
            }
            set
            {
                SetProperty(ref _ParmsProduccion, value);
            }
        }

        /// <summary>
        /// Indica tipo de relacion del documento que se esta ingresando
        /// </summary>
        public TipoReferenciaDocumento TipoReferencia { get; set; }

        /// <summary>
        /// Indica info de la relacion docuemento referenciado con documento principal
        /// </summary>
        public EvvaRex_DocumentosReferenciados InfoReferencia { get; set; }

        /// <summary>
        /// Indica de cual documento se hace la referencia
        /// </summary>
        public String DocumentoQueReferencia { get; set; }

        private InfoLiquidarAlquilerHeader _InfoLiquidarAlquiler;
        /// <summary>
        /// Información usada cuando se liquida un alquiler.
        /// </summary>
        public InfoLiquidarAlquilerHeader InfoLiquidarAlquiler
        {
            get
            {
                return _InfoLiquidarAlquiler;
            }
            set
            {
                SetProperty(ref _InfoLiquidarAlquiler, value);
            }
        }

        private bool _HeaderIsValid;
        public bool HeaderIsValid { get => _HeaderIsValid; set => SetProperty(ref _HeaderIsValid, value); }

        /// <summary>
        /// Marca que indica el estado del proceso.
        /// </summary>
        public DocProcessState ProcessState { get; private set; }

        /// <summary>
        /// Intenta cambiar el estado del proceso.
        /// </summary>
        /// <param name="newState">Nuevo estado.</param>
        /// <returns></returns>
        public bool TrySetProcessState(DocProcessState newState)
        {
            bool canChangeState = false;
            // Ready can always be entered. Working and WorkingRemotely require Ready, and Saving
            // requires Working. Any other request returns false and leaves the state as it was.
            if (newState == DocProcessState.Ready)
            {
                canChangeState = true;
            }
            else if (newState == DocProcessState.Working && ProcessState == DocProcessState.Ready)
            {
                canChangeState = true;
            }
            else if (newState == DocProcessState.WorkingRemotely && ProcessState == DocProcessState.Ready)
            {
                canChangeState = true;
            }
            else if (newState == DocProcessState.Saving && ProcessState == DocProcessState.Working)
            {
                canChangeState = true;
            }

            if (canChangeState)
            {
                ProcessState = newState;
            }
            return canChangeState;
        }

        /// <summary>
        /// Verifica si el documento puede guardarse.
        /// </summary>
        /// <returns></returns>
        public bool CanBeSaved()
        {
            var validStates = new[] { DocProcessState.Working, DocProcessState.Saving };
            bool bMovCajaValido = MovimientoCaja == null || (MovimientoCaja.Where(x => x.EstadoValidar.TieneInconsistencias).Count() == 0);
            // Refused while Working or Saving, when detail is empty, or when any header, detail or
            // cash line has inconsistencies. A null MovimientoCaja counts as valid, but Header and
            // Detail must not be null.
            return CanBeModified && !validStates.Contains(ProcessState) && !Header.EstadoValidar.TieneInconsistencias && Detail.Count() > 0
                                 && Detail.Where(x => x.EstadoValidar.TieneInconsistencias).Count() == 0 && bMovCajaValido;
        }

        /// <summary>
        /// Agrega a la lista una propiedad que indica que se le debe hacer refresh para las validaciones.
        /// </summary>
        /// <param name="fieldName">Nombre de la propiedad.</param>
        public void AddToRefreshHeaderList(string fieldName)
        {
            this.FieldsToRefreshHeader.Add(fieldName);
        }

        /// <summary>
        /// Agrega a la lista una propiedad que indica que se le debe hacer refresh para las validaciones
        /// y que su valor se debe actualizar en la base de datos.
        /// </summary>
        /// <param name="fieldName">Nombre de la propiedad.</param>
        public void AddToRefreshAndUpdateHeaderList(string fieldName)
        {
            this.FieldsToRefreshHeader.Add(fieldName);
            this.FieldsToUpdateHeader.Add(fieldName);
        }

        /// <summary>
        /// Obtiene las inconsistencias del documento.
        /// </summary>
        /// <returns>Información de la inconsistencia.</returns>
        public EstadoProceso GetEstado()
        {
            // The join starts from this document's state merged with the header's, then adds every
            // detail line, including those with no inconsistencies.
            EstadoProceso estado = EstadoValidar.JoinSimple(Header.EstadoValidar);

            foreach (MovimientoBase det in Detail)
            {
                EstadoProceso estadoProc = det.EstadoValidar;
                estado.JoinSimple(estadoProc);
            }

            return estado;
        }

        /// <summary>
        /// Evento que indica que el documento ha tenido cambios.
        /// </summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        /// <summary>
        /// Invoca el evento, si se encuentra suscrito a uno.
        /// </summary>
        private void OnDocumentChanged(string propertyName, object changedObject)
        {
            this.DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(propertyName, changedObject));
        }

        private void OnDocumentChanged(List<string> propertiesChanged, object changedObject)
        {
            this.DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(propertiesChanged, changedObject));
        }

        private void EngineDocument_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Detail" && this.Detail != null)
            {
                // Handlers are attached to the new collection but never detached from the one it
                // replaces; setting Detail again to the same instance would subscribe twice.
                Detail.CollectionChanged += Detail_CollectionChanged;
                foreach (var x in this.Detail)
                {
                    x.PropertyChanged += Det_PropertyChanged;
                }
            }

            if (e.PropertyName == nameof(MovimientoCaja) && this.MovimientoCaja != null)
            {
                // Same pattern for cash lines: existing rows get the handler here, and later
                // additions get it through MovimientoCaja_CollectionChanged.
                MovimientoCaja.CollectionChanged += MovimientoCaja_CollectionChanged;
                foreach (var bg in this.MovimientoCaja)
                {
                    bg.PropertyChanged += MovCaja_PropertyChanged;
                }
            }

            if (e.PropertyName == "HeaderAuxPedidos" && this.HeaderAuxPedidos != null)
            {
                this.HeaderAuxPedidos.PropertyChanged += HeaderAuxPedidos_PropertyChanged;
            }

            if (e.PropertyName == nameof(Header) && this.Header != null)
            {
                // A new debouncer is created for each header assigned. EstadoValidar is passed in
                // the list given to the Debouncer, 500 ms wait.
                this.HeaderDebouncer = new Debouncer(Header, DebouncedHeaderExecutionAsync, new List<string>() { nameof(Header.EstadoValidar) }, 500);
                this.Header.PropertyChanged += Header_PropertyChanged;
            }

            if (e.PropertyName == nameof(Ocupado))
            {
                if (this.Ocupado)
                {
                    // Starts the progress indicator when the document becomes busy and ends it
                    // when it is released; Progreso may be null.
                    Progreso?.IniciarProgreso(10, string.Empty);
                }
                else
                {
                    Progreso?.FinalizarProgreso();
                }
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando estan cambiando las propiedades del header, esta funcion se encarga 
        /// de validar si es necesario procesar el debounce o no
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Header_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mientras se actualiza la GUI no se procesan los cambios.
            if (Config.Behavior.ActualizandoGui)
                return;

            // While loading from the database, or while DisableAllEventsAsync is in force, header
            // changes are not queued, so a load does not trigger validation.
            if (Loading || EventsDisabled)
                return;

            // Changes to Id are never queued, so assigning keys does not trigger batch validation.
            if (sender is Merlin_MovimientoDocumentosFacturacion_Enc && e.PropertyName != "Id")
            {
                // Field names are collected until the header is quiet for the debounce time, then
                // validated together in DebouncedHeaderExecutionAsync.
                this.HeaderDebouncer.AddDebounceItem(e.PropertyName);
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se cumple el tiempo del debouncer del header
        /// </summary>
        /// <returns></returns>
        private async Task DebouncedHeaderExecutionAsync(List<DebounceItem> items)
        {
            List<string> fields = items.Select(f => f.FieldName).ToList();
            // Validation of all grouped fields has to finish before HeaderIsValid is recomputed
            // and listeners are told.
            await Config.Behavior.BatchValidateEnc(Header, this, fields);
            HeaderIsValid = !Header.EstadoValidar.TieneInconsistencias;
            OnDocumentChanged(items.Select(i => i.FieldName).ToList(), Header);
        }

        /// <summary>
        /// Suscripción a cambios sobre el header auxiliar de pedidos: dispara su propio Debouncer.
        /// </summary>
        private void HeaderAuxPedidos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mientras se actualiza la GUI no se procesan los cambios.
            if (Config.Behavior.ActualizandoGui)
                return;

            if (Loading || EventsDisabled)
                return;

            if (sender is Merlin_MovimientoDocumentos_Pedidos_Enc && e.PropertyName != "Id")
            {
                // Created lazily on the first qualifying change, so documents without an order
                // header never create one.
                if (this.HeaderAuxPedidosDebouncer == null)
                {
                    this.HeaderAuxPedidosDebouncer = new Debouncer(HeaderAuxPedidos,
                        DebouncedHeaderAuxPedidosExecutionAsync,
                        new List<string>() { nameof(Merlin_MovimientoDocumentos_Pedidos_Enc.EstadoValidar) }, 500);
                }

                this.HeaderAuxPedidosDebouncer.AddDebounceItem(e.PropertyName);
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se cumple el tiempo del debouncer del header auxiliar de pedidos.
        /// </summary>
        private async Task DebouncedHeaderAuxPedidosExecutionAsync(List<DebounceItem> items)
        {
            List<string> fields = items.Select(f => f.FieldName).ToList();
            await Config.Behavior.BatchValidateEnc(HeaderAuxPedidos, this, fields);
            // Validity is read from the main Header even after validating the order header; the
            // order header's result appears in HeaderIsValid only through what BatchValidateEnc
            // writes to Header.
            HeaderIsValid = !Header.EstadoValidar.TieneInconsistencias;
            OnDocumentChanged(items.Select(i => i.FieldName).ToList(), HeaderAuxPedidos);
        }

        /// <summary>
        /// Evento que se ejecuta cuando estan cambiando las propiedades en los Totales, esta funcion se encarga de establecer marcas internas para iniciar el proceso 
        /// en el debouncer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Totals_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to ValorItems, outside of loading, start a withholding recalculation,
            // and only when a recalculation task has been set.
            if (e.PropertyName == "ValorItems" && !Loading && !EventsDisabled)
            {
                if (this.WithholdingsRecalcTask != null)
                {
                    this.RequestWithholdingsRecalc("ValorTotal");
                }
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se cumple el tiempo del debouncer del recauldo de retenciones cuando los totales de cabecera tiene cambios
        /// </summary>
        /// <returns></returns>
        private async Task DebouncedWithholdingsExecutionAsync(List<DebounceItem> items)
        {
            // Returns without work when nothing asked for a recalculation since the last run, so a
            // debounce firing with no pending request does not recompute withholdings.
            if (!this.WithholdingsDirty)
                return;

            // Clearing the flag before the await is what lets a concurrent
            // RequestWithholdingsRecalc be seen as new work; clearing it after the await would
            // swallow that request.
            this.WithholdingsDirty = false;

            if (this.WithholdingsRecalcTask != null)
            {
                // WithholdingsDirty is cleared before awaiting the task, so a request that arrives
                // while the recalculation runs sets it again and gets its own pass instead of
                // being lost.
                await WithholdingsRecalcTask(this);

                OnDocumentChanged(items.Select(i => i.FieldName).ToList(), this.InfoRetenciones);
            }

        }

        private void Detail_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is IDetalleMovimiento bg)
                    {
                        bg.PropertyChanged += Det_PropertyChanged;
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    if (item is IDetalleMovimiento bg)
                    {
                        bg.PropertyChanged -= Det_PropertyChanged;
                    }
                }
            }

            // Raised for every add or remove, with the collection as sender and the name
            // "DetailCollectionChanged", unless the events are disabled.
            if (!EventsDisabled)
                OnDocumentChanged(nameof(Detail) + "CollectionChanged", sender);
        }

        private async void Det_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loading || EventsDisabled)
                return;

            if (sender is IDetalleMovimiento det)
            {
                // Skips lines that are validating, so values written by ValidateDet do not start
                // it again.
                if (det.Validando)
                    return;

                // DocumentChanged is raised only after the line validation is done.
                await Config.Behavior.ValidateDet(this, det, e.PropertyName);
                OnDocumentChanged(e.PropertyName, sender);
            }
        }
    }
}
