/*
 * A bindable model whose properties each keep their value in a private field and are written
 * through the inherited SetProperty. Beyond plain storage it does one calculation. It listens to
 * its own PropertyChanged events and, when NumCantidad or the assigned
 * Merlin_vw_BR_ConceptosFacturacion changes, sets CantidadComponentesVariablesRequerida to
 * NumCantidad times that concept's CantidadCompVariables. The constructor creates the
 * production-movement, order-condition and technical-sheet collections empty and hooks the
 * handler, so both are in place before an object initializer sets any property. The remaining
 * collections and Tiempo are left for callers to fill.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido : BaseModel
    {
        /// <summary>
        /// The three collections start out empty so that code adding to them never finds null.
        /// Merlin_vw_BR_ConceptosFacturacionAdiciones and
        /// EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion are not created here and stay null until
        /// something assigns them.
        /// </summary>
        public EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido()
        {
            Merlin_Movimientos_Produccion_ComponentesVariables = new List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>();
            Merlin_BR_Condiciones_x_Pedido = new List<Merlin_BR_Condiciones_x_Pedido>();
            EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = new List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>();

            // Subscribing here means that even the first assignment of NumCantidad or the concept,
            // including one made in an object initializer, reaches the handler below. This holds
            // as long as SetProperty raises PropertyChanged with the property's name.
            this.PropertyChanged += new PropertyChangedEventHandler(EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_PropertyChanged);
        }

  

        /// <summary>
        /// Recomputes the required amount only. It compares PropertyName against literal strings,
        /// so renaming NumCantidad or Merlin_vw_BR_ConceptosFacturacion without updating these
        /// strings silently stops the recalculation.
        /// </summary>
        private void EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Edits to CantidadCompVariables inside the current concept object do not come through
            // here; only replacing the concept or changing NumCantidad does. Any notification
            // raised by setting CantidadComponentesVariablesRequerida below carries its own name,
            // which this test ignores, so the handler does not re-enter itself.
            if (e.PropertyName=="NumCantidad" || e.PropertyName == "Merlin_vw_BR_ConceptosFacturacion")
            {
                // With no concept assigned, the required amount keeps whatever value it last had;
                // it is not reset to zero.
                if (Merlin_vw_BR_ConceptosFacturacion != null)
                {
                    // Example: NumCantidad 3 and CantidadCompVariables 2 give 6, and NumCantidad
                    // 2.5 with 4 gives 10. A concept with no value here yields 0 rather than
                    // keeping the previous result.
                    if (Merlin_vw_BR_ConceptosFacturacion.CantidadCompVariables.HasValue)
                        CantidadComponentesVariablesRequerida = NumCantidad * (decimal)Merlin_vw_BR_ConceptosFacturacion.CantidadCompVariables.Value;
                    else
                        CantidadComponentesVariablesRequerida = 0;
                }
            }
        }

        #region Auxiliares Formulario


        /// <summary>
        /// Backing field for the derived amount. It is normally written by the PropertyChanged
        /// handler, but the public setter lets callers overwrite it until the next NumCantidad or
        /// concept change.
        /// </summary>
        private decimal _CantidadComponentesVariablesRequerida;

        public decimal CantidadComponentesVariablesRequerida
        {
            get { return _CantidadComponentesVariablesRequerida; }
            set { SetProperty(ref _CantidadComponentesVariablesRequerida, value); }
        }

        /// <summary>
        /// Nothing in this class computes the selected amount or checks it against the required
        /// one; it holds whatever is assigned.
        /// </summary>
        private decimal _CantidadComponentesVariablesSeleccionada;

        public decimal CantidadComponentesVariablesSeleccionada
        {
            get { return _CantidadComponentesVariablesSeleccionada; }
            set { SetProperty(ref _CantidadComponentesVariablesSeleccionada, value); }
        }

        private Merlin_vw_BR_ConceptosFacturacion _Merlin_vw_BR_ConceptosFacturacion;

        /// <summary>
        /// Assigning a different concept triggers the recalculation of
        /// CantidadComponentesVariablesRequerida, while assigning null leaves that amount
        /// unchanged.
        /// </summary>
        public Merlin_vw_BR_ConceptosFacturacion Merlin_vw_BR_ConceptosFacturacion
        {
            get { return _Merlin_vw_BR_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_vw_BR_ConceptosFacturacion, value); }
        }

        private ICollection<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion> _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion;

        /// <summary>
        /// Virtual, unlike the neighbouring collections, so a derived class can override how it is
        /// read or written.
        /// </summary>
        public virtual ICollection<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion> EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion
        {
            get
            {
                return _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion;
            }
            set
            {
                SetProperty(ref _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion, value);
            }
        }

        private ICollection<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;

        /// <summary>
        /// The setter swaps the whole reference; this class does not observe additions or removals
        /// inside the collection.
        /// </summary>
        public ICollection<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> EvvaRex_vw_ABH_SOA_FichatecnicaProduccion
        {
            get
            {
                return _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
            }
            set
            {
                SetProperty(ref _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, value);
            }
        }
        private ICollection<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables> _Merlin_Movimientos_Produccion_ComponentesVariables;

        /// <summary>
        /// Typed as ICollection although the constructor stores a List, so any ICollection can be
        /// assigned. Assigning null replaces the constructor's empty default.
        /// </summary>
        public ICollection<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables> Merlin_Movimientos_Produccion_ComponentesVariables
        {
            get
            {
                return _Merlin_Movimientos_Produccion_ComponentesVariables;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Produccion_ComponentesVariables, value);
            }
        }

        private AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _Merlin_vw_BR_ConceptosFacturacionAdiciones;
        /// <summary>
        /// Like OpcionesComponenteVariable in the technical-sheet model, this collection exposes
        /// CollectionChanged, but this class does not subscribe to it.
        /// </summary>
        public AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> Merlin_vw_BR_ConceptosFacturacionAdiciones
        {
            get
            {
                return _Merlin_vw_BR_ConceptosFacturacionAdiciones;
            }
            set
            {
                SetProperty(ref _Merlin_vw_BR_ConceptosFacturacionAdiciones, value);
            }
        }


        private List<Merlin_BR_Condiciones_x_Pedido> _Merlin_BR_Condiciones_x_Pedido;

        /// <summary>
        /// Declared as a concrete List rather than ICollection, so callers get index access; the
        /// setter replaces the constructor's empty list wholesale.
        /// </summary>
        public List<Merlin_BR_Condiciones_x_Pedido> Merlin_BR_Condiciones_x_Pedido
        {
            get { return _Merlin_BR_Condiciones_x_Pedido; }
            set { SetProperty(ref _Merlin_BR_Condiciones_x_Pedido, value); }
        }

        private Merlin_BR_Tiempos _Tiempo;

        /// <summary>
        /// This class does not keep Tiempo in step with IntIdTiempo, so the two can disagree unless
        /// callers set both.
        /// </summary>
        public Merlin_BR_Tiempos Tiempo
        {
            get { return _Tiempo; }
            set { SetProperty(ref _Tiempo, value); }
        }

        #endregion

        /// <summary>
        /// Stored record fields. Each follows the same pattern of a private field written through
        /// SetProperty, and only NumCantidad feeds a calculation here.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        /// <summary>
        /// Nullable fields such as NumIdTercero and NumIdConceptoEmpaque can hold no value, while
        /// their non-nullable neighbours default to zero or false.
        /// </summary>
        private decimal? _NumIdTercero;
        public decimal? NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        private int _IntIdLista;
        public int IntIdLista { get => _IntIdLista; set => SetProperty(ref _IntIdLista, value); }
        private decimal? _NumIdConceptoEmpaque;
        public decimal? NumIdConceptoEmpaque { get => _NumIdConceptoEmpaque; set => SetProperty(ref _NumIdConceptoEmpaque, value); }
        private decimal _NumIdprecio;
        public decimal NumIdprecio { get => _NumIdprecio; set => SetProperty(ref _NumIdprecio, value); }
        private decimal _NumValorFacturacion;
        public decimal NumValorFacturacion { get => _NumValorFacturacion; set => SetProperty(ref _NumValorFacturacion, value); }
        private decimal _NumCantidadPorEmpaque;
        public decimal NumCantidadPorEmpaque { get => _NumCantidadPorEmpaque; set => SetProperty(ref _NumCantidadPorEmpaque, value); }
        /// <summary>
        /// The only stored field that drives CantidadComponentesVariablesRequerida; DecCantidad and
        /// DecCantidadPedida further down do not.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        private int? _IntIdUM;
        public int? IntIdUM { get => _IntIdUM; set => SetProperty(ref _IntIdUM, value); }
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        private string _StrObservacionConcepto;
        public string StrObservacionConcepto { get => _StrObservacionConcepto; set => SetProperty(ref _StrObservacionConcepto, value); }
        private decimal _NumValor;
        public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
        private decimal? _NumValorImpuesto;
        public decimal? NumValorImpuesto { get => _NumValorImpuesto; set => SetProperty(ref _NumValorImpuesto, value); }
        private bool _BitGenerarOPAlvender;
        public bool BitGenerarOPAlvender { get => _BitGenerarOPAlvender; set => SetProperty(ref _BitGenerarOPAlvender, value); }
        /// <summary>
        /// RegistroConfirmado and BitGenerarOPAlvender are plain flags; this class takes no action
        /// when they change.
        /// </summary>
        private bool _RegistroConfirmado;
        public bool RegistroConfirmado { get => _RegistroConfirmado; set => SetProperty(ref _RegistroConfirmado, value); }
        private int? _IntIdTiempo;
        public int? IntIdTiempo { get => _IntIdTiempo; set => SetProperty(ref _IntIdTiempo, value); }
        private string _IdProduccion;
        public string IdProduccion { get => _IdProduccion; set => SetProperty(ref _IdProduccion, value); }
        /// <summary>
        /// SubTotal is nullable and separate from DecSubTotal; this class derives neither one from
        /// the other or from the value and discount fields.
        /// </summary>
        private decimal? _SubTotal;
        public decimal? SubTotal { get => _SubTotal; set => SetProperty(ref _SubTotal, value); }
        private short _IntIdCEN;
        public short IntIdCEN { get => _IntIdCEN; set => SetProperty(ref _IntIdCEN, value); }
        private int _Version;
        /// <summary>
        /// Version is a plain stored integer; nothing in this class increments or compares it.
        /// </summary>
        public int Version { get => _Version; set => SetProperty(ref _Version, value); }
        private decimal? _NumPorcentajeDescuento;
        public decimal? NumPorcentajeDescuento { get => _NumPorcentajeDescuento; set => SetProperty(ref _NumPorcentajeDescuento, value); }
        private decimal _NumCantidadObsequio;
        public decimal NumCantidadObsequio { get => _NumCantidadObsequio; set => SetProperty(ref _NumCantidadObsequio, value); }
        private bool _BitPermiteDesctoComercial;
        public bool BitPermiteDesctoComercial { get => _BitPermiteDesctoComercial; set => SetProperty(ref _BitPermiteDesctoComercial, value); }
        private decimal _NumValorDescuentoComercial;
        public decimal NumValorDescuentoComercial { get => _NumValorDescuentoComercial; set => SetProperty(ref _NumValorDescuentoComercial, value); }
        private decimal _NumIdGrupoProducto;
        public decimal NumIdGrupoProducto { get => _NumIdGrupoProducto; set => SetProperty(ref _NumIdGrupoProducto, value); }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
        private bool _BitIncluyeIva;
        public bool BitIncluyeIva { get => _BitIncluyeIva; set => SetProperty(ref _BitIncluyeIva, value); }
        private decimal _NumIdContrato;
        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
        /// <summary>
        /// Many fields come in pairs, one ending in Pedido and one without it, such as StrItem and
        /// StrItemPedido or DecCantidad and DecCantidadPedida. The class copies nothing between the
        /// two sides, so each is set on its own.
        /// </summary>
        private string _StrIdDocumentoPedido;
        public string StrIdDocumentoPedido { get => _StrIdDocumentoPedido; set => SetProperty(ref _StrIdDocumentoPedido, value); }
        private int _IntIdDocumentoPedido;
        public int IntIdDocumentoPedido { get => _IntIdDocumentoPedido; set => SetProperty(ref _IntIdDocumentoPedido, value); }
        private int _IntIdItemPedido;
        public int IntIdItemPedido { get => _IntIdItemPedido; set => SetProperty(ref _IntIdItemPedido, value); }
        private int _IntIdItem;
        public int IntIdItem { get => _IntIdItem; set => SetProperty(ref _IntIdItem, value); }
        private DateTime _DatFechaDocumentoPedido;
        public DateTime DatFechaDocumentoPedido { get => _DatFechaDocumentoPedido; set => SetProperty(ref _DatFechaDocumentoPedido, value); }
        private int _IntIdTipoTransaccion;
        public int IntIdTipoTransaccion { get => _IntIdTipoTransaccion; set => SetProperty(ref _IntIdTipoTransaccion, value); }
        private string _StrCodigoItem;
        public string StrCodigoItem { get => _StrCodigoItem; set => SetProperty(ref _StrCodigoItem, value); }
        private string _StrCodigoItemPedido;
        public string StrCodigoItemPedido { get => _StrCodigoItemPedido; set => SetProperty(ref _StrCodigoItemPedido, value); }
        private string _StrCodigoBarras;
        public string StrCodigoBarras { get => _StrCodigoBarras; set => SetProperty(ref _StrCodigoBarras, value); }
        private string _StrCodigoBarrasPedido;
        public string StrCodigoBarrasPedido { get => _StrCodigoBarrasPedido; set => SetProperty(ref _StrCodigoBarrasPedido, value); }
        private string _StrItemAlmacenSalida;
        public string StrItemAlmacenSalida { get => _StrItemAlmacenSalida; set => SetProperty(ref _StrItemAlmacenSalida, value); }
        private string _StrItemAlmacenSalidaPedido;
        public string StrItemAlmacenSalidaPedido { get => _StrItemAlmacenSalidaPedido; set => SetProperty(ref _StrItemAlmacenSalidaPedido, value); }
        private string _StrItem;
        public string StrItem { get => _StrItem; set => SetProperty(ref _StrItem, value); }
        private string _StrItemPedido;
        public string StrItemPedido { get => _StrItemPedido; set => SetProperty(ref _StrItemPedido, value); }
        private decimal _DecCantidad;
        public decimal DecCantidad { get => _DecCantidad; set => SetProperty(ref _DecCantidad, value); }
        private decimal _DecCantidadPedida;
        public decimal DecCantidadPedida { get => _DecCantidadPedida; set => SetProperty(ref _DecCantidadPedida, value); }
        private decimal _DecPractica;
        public decimal DecPractica { get => _DecPractica; set => SetProperty(ref _DecPractica, value); }
        private int _IntIdTipoPrecio;
        public int IntIdTipoPrecio { get => _IntIdTipoPrecio; set => SetProperty(ref _IntIdTipoPrecio, value); }
        private decimal _DecValorUnitario;
        public decimal DecValorUnitario { get => _DecValorUnitario; set => SetProperty(ref _DecValorUnitario, value); }
        private decimal _DecValorUnitarioPedido;
        public decimal DecValorUnitarioPedido { get => _DecValorUnitarioPedido; set => SetProperty(ref _DecValorUnitarioPedido, value); }
        private decimal _DecTotalDescuentoPedido;
        public decimal DecTotalDescuentoPedido { get => _DecTotalDescuentoPedido; set => SetProperty(ref _DecTotalDescuentoPedido, value); }
        /// <summary>
        /// DecVlrBruto, DecValorImpuestos, DecValorNeto, DecTotalDescuento, DecSubTotal and
        /// DecTotalPagar are stored as given. No code here sums them or checks them against one
        /// another, so they hold whatever the caller computed.
        /// </summary>
        private decimal _DecVlrBruto;
        public decimal DecVlrBruto { get => _DecVlrBruto; set => SetProperty(ref _DecVlrBruto, value); }
        private decimal _DecValorImpuestos;
        public decimal DecValorImpuestos { get => _DecValorImpuestos; set => SetProperty(ref _DecValorImpuestos, value); }
        private decimal _DecValorNeto;
        public decimal DecValorNeto { get => _DecValorNeto; set => SetProperty(ref _DecValorNeto, value); }
        private decimal _DecPrcDescuento;
        public decimal DecPrcDescuento { get => _DecPrcDescuento; set => SetProperty(ref _DecPrcDescuento, value); }
        private decimal _DecTotalDescuento;
        public decimal DecTotalDescuento { get => _DecTotalDescuento; set => SetProperty(ref _DecTotalDescuento, value); }
        private decimal _DecSubTotal;
        public decimal DecSubTotal { get => _DecSubTotal; set => SetProperty(ref _DecSubTotal, value); }
        private decimal _DecViaticos;
        public decimal DecViaticos { get => _DecViaticos; set => SetProperty(ref _DecViaticos, value); }
        private decimal _DecTotalPagar;
        public decimal DecTotalPagar { get => _DecTotalPagar; set => SetProperty(ref _DecTotalPagar, value); }
        private decimal _DecCosto;
        public decimal DecCosto { get => _DecCosto; set => SetProperty(ref _DecCosto, value); }
        private decimal _DecCostoPromedio;
        public decimal DecCostoPromedio { get => _DecCostoPromedio; set => SetProperty(ref _DecCostoPromedio, value); }
        private decimal _DecCantidadTotal;
        public decimal DecCantidadTotal { get => _DecCantidadTotal; set => SetProperty(ref _DecCantidadTotal, value); }
        /// <summary>
        /// DecPorcentajeIva is stored as given; this class neither applies it to any amount nor
        /// checks its range.
        /// </summary>
        private decimal _DecPorcentajeIva;
        public decimal DecPorcentajeIva { get => _DecPorcentajeIva; set => SetProperty(ref _DecPorcentajeIva, value); }
        private decimal _DecTotalCambioIva;
        public decimal DecTotalCambioIva { get => _DecTotalCambioIva; set => SetProperty(ref _DecTotalCambioIva, value); }
        private string _StrNombreBodegaAlmacenSalida;
        public string StrNombreBodegaAlmacenSalida { get => _StrNombreBodegaAlmacenSalida; set => SetProperty(ref _StrNombreBodegaAlmacenSalida, value); }
        private string _StrNombreBodegaAlmacenSalidaPedido;
        public string StrNombreBodegaAlmacenSalidaPedido { get => _StrNombreBodegaAlmacenSalidaPedido; set => SetProperty(ref _StrNombreBodegaAlmacenSalidaPedido, value); }
        private string _StrSucursalAlmacenSalida;
        public string StrSucursalAlmacenSalida { get => _StrSucursalAlmacenSalida; set => SetProperty(ref _StrSucursalAlmacenSalida, value); }
        private string _StrSucursalAlmacenSalidaPedido;
        public string StrSucursalAlmacenSalidaPedido { get => _StrSucursalAlmacenSalidaPedido; set => SetProperty(ref _StrSucursalAlmacenSalidaPedido, value); }
        private string _StrItemAlmacenEntrada;
        public string StrItemAlmacenEntrada { get => _StrItemAlmacenEntrada; set => SetProperty(ref _StrItemAlmacenEntrada, value); }
        private string _StrItemAlmacenEntradaPedido;
        public string StrItemAlmacenEntradaPedido { get => _StrItemAlmacenEntradaPedido; set => SetProperty(ref _StrItemAlmacenEntradaPedido, value); }
        private string _StrNombreBodegaAlmacenEntrada;
        public string StrNombreBodegaAlmacenEntrada { get => _StrNombreBodegaAlmacenEntrada; set => SetProperty(ref _StrNombreBodegaAlmacenEntrada, value); }
        private string _StrNombreBodegaAlmacenEntradaPedido;
        public string StrNombreBodegaAlmacenEntradaPedido { get => _StrNombreBodegaAlmacenEntradaPedido; set => SetProperty(ref _StrNombreBodegaAlmacenEntradaPedido, value); }
        private string _StrSucursalAlmacenEntrada;
        public string StrSucursalAlmacenEntrada { get => _StrSucursalAlmacenEntrada; set => SetProperty(ref _StrSucursalAlmacenEntrada, value); }
        private string _StrSucursalAlmacenEntradaPedido;
        public string StrSucursalAlmacenEntradaPedido { get => _StrSucursalAlmacenEntradaPedido; set => SetProperty(ref _StrSucursalAlmacenEntradaPedido, value); }
        /// <summary>
        /// The last pair of notes, like the other fields, only stores text through SetProperty.
        /// </summary>
        private string _StrNota;
        public string StrNota { get => _StrNota; set => SetProperty(ref _StrNota, value); }
        private string _StrNotaPedido;
        public string StrNotaPedido { get => _StrNotaPedido; set => SetProperty(ref _StrNotaPedido, value); }
    }
}
