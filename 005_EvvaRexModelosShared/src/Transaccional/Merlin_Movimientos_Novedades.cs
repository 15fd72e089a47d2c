/*
 * Holds one detail line of a movement document as a bindable model. It stores identifiers,
 * quantities, amounts and dates, along with references to related records and child collections
 * for taxes, cost centers and kit components. Most fields keep a private backing field and are
 * written through the base class's SetProperty, so changes share one path; the auto-properties do
 * not. Tax entries can be reached through the concrete ObservableCollection or through the
 * IImpuestos view required by IDetalleMovimiento, and NewImpuesto and RemoveImpuesto edit the
 * concrete collection that the view reads. Related objects marked [Ignore] are left out of the
 * SQLite table mapping.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;


    /// <summary>
    /// Implements IDetalleMovimiento. Two members give fixed answers whatever the instance holds:
    /// OrigenMov is always Remisiones and IntIdBodegaPara is always null.
    /// </summary>
    public class Merlin_Movimientos_Novedades : BaseModel, IDetalleMovimiento
    {
        /// <summary>
        /// Creates only the kit component, cost center and tax collections. The production, serial,
        /// reservation, lot and the two other tax collections stay null until assigned, so code
        /// that reads them must check for null first.
        /// </summary>
        public Merlin_Movimientos_Novedades()
        {
            Merlin_Movimientos_Kit_Componentes_Novedades = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            Merlin_Movimientos_Novedades_CentrosDeCosto = new ObservableCollection<Merlin_Movimientos_Novedades_CentrosDeCosto>();
            // Because this collection exists from the start, Impuestos can be read on a new
            // instance without throwing. The null check in NewImpuesto only matters if a caller
            // later assigns null to it.
            Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>();
        }

        /// <summary>
        /// TableType, LastFieldAfectedByBehavior, ModoDescuento and StrListaCiclos are plain
        /// auto-properties. Writes to them skip SetProperty, unlike the backed fields around them.
        /// </summary>
        public Type TableType { set; get; }

        public string LastFieldAfectedByBehavior { set; get; }

        private DetalleMovimientoAuxiliar _Auxiliar;
        /// <summary>
        /// This class never creates a DetalleMovimientoAuxiliar itself. It is null until a caller
        /// assigns one, and it is replaced as a whole rather than edited field by field.
        /// </summary>
        public DetalleMovimientoAuxiliar Auxiliar
        {
            set { SetProperty(ref _Auxiliar, value); }
            get { return _Auxiliar; }
        }

        private decimal _SaldoCartera;
        /// <summary>
        /// A decimal defaults to 0, so an unset balance cannot be told apart from a real zero
        /// balance by its value alone.
        /// </summary>
        public decimal SaldoCartera
        {
            set { SetProperty(ref _SaldoCartera, value); }
            get { return _SaldoCartera; }
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionEmpaque;
        /// <summary>
        /// This is a third Merlin_ConceptosFacturacion reference, separate from
        /// Merlin_ConceptosFacturacion and Merlin_ConceptosFacturacion1. CodigoConceptoEmpaque and
        /// NumIdConceptoEmpaque are stored on their own, and this class does not keep them in step
        /// with this object.
        /// </summary>
        public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionEmpaque
        {
            set { SetProperty(ref _Merlin_ConceptosFacturacionEmpaque, value); }
            get { return _Merlin_ConceptosFacturacionEmpaque; }
        }

        public ModoDescuento ModoDescuento { set; get; }

        public string StrListaCiclos { set; get; }

        private bool _PermitirValorCero;
        /// <summary>
        /// Stored flag only. Nothing in this class reads it when NumValor or any other amount is
        /// written, so a zero amount is accepted here whatever its value.
        /// </summary>
        public bool PermitirValorCero
        {
            set { SetProperty(ref _PermitirValorCero, value); }
            get { return _PermitirValorCero; }
        }


        private string _CodigoConceptoEmpaque;
        public string CodigoConceptoEmpaque
        {
            set { SetProperty(ref _CodigoConceptoEmpaque, value); }
            get { return _CodigoConceptoEmpaque; }
        }

        private string _CustCode;
        /// <summary>
        /// CustCode and UPCCode are kept exactly as assigned; this class applies no length or
        /// format check to them.
        /// </summary>
        public string CustCode
        {
            set { SetProperty(ref _CustCode, value); }
            get { return _CustCode; }
        }

        private decimal _NumValorBruto;
        /// <summary>
        /// NumValorBruto, SubTotal and ValorTotalImpuestos are stored values, not computed ones.
        /// Nothing here recalculates them when NumCantidad, NumValor or the tax collection change,
        /// so code that edits those must also refresh these totals.
        /// </summary>
        public decimal NumValorBruto
        {
            set { SetProperty(ref _NumValorBruto, value); }
            get { return _NumValorBruto; }
        }

        private decimal _SubTotal;
        public decimal SubTotal
        {
            set { SetProperty(ref _SubTotal, value); }
            get { return _SubTotal; }
        }

        private decimal _ValorTotalImpuestos;
        public decimal ValorTotalImpuestos
        {
            set { SetProperty(ref _ValorTotalImpuestos, value); }
            get { return _ValorTotalImpuestos; }
        }

        private bool _InvNegativo;
        /// <summary>
        /// Stored flag only. No quantity in this class is checked against it.
        /// </summary>
        public bool InvNegativo
        {
            set { SetProperty(ref _InvNegativo, value); }
            get { return _InvNegativo; }
        }

        /// <summary>
        /// Has a getter and no setter, so every instance reports Remisiones regardless of its other
        /// fields.
        /// </summary>
        public OrigenDelMovimiento OrigenMov { get => OrigenDelMovimiento.Remisiones; }
        /// <summary>
        /// The getter always yields null and the empty setter discards what it is given, so
        /// assigning a warehouse id here has no effect. IntIdBodega further down is the field that
        /// actually stores one.
        /// </summary>
        public int? IntIdBodegaPara { get { return null; } set { } }


        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        /// <summary>
        /// Starts null because the constructor does not create it.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get { return _Merlin_Movimientos_Produccion; }
            set { SetProperty(ref _Merlin_Movimientos_Produccion, value); }
        }

        private string _UPCCode;
        public string UPCCode
        {
            set { SetProperty(ref _UPCCode, value); }
            get { return _UPCCode; }
        }

        /// <summary>
        /// Each read builds a new List from the current tax collection. Adding to or removing from
        /// the returned list therefore leaves Merlin_Movimientos_Novedades_Impuestos unchanged; use
        /// NewImpuesto or RemoveImpuesto to edit it. If the backing collection has been set to
        /// null, Cast throws ArgumentNullException.
        /// </summary>
        public ICollection<IImpuestos> Impuestos
        {
            get { return Merlin_Movimientos_Novedades_Impuestos.Cast<IImpuestos>().ToList(); }
            // Replaces the backing collection with a new one built from value instead of editing
            // the existing one, so anyone holding the previous collection keeps the old instance.
            // A null value throws, and any element that is not a
            // Merlin_Movimientos_Novedades_Impuestos throws InvalidCastException when the list is
            // built.
            set { Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>(value.Cast<Merlin_Movimientos_Novedades_Impuestos>().ToList()); }
        }

        /// <summary>
        /// Matches on NumIdConcepto_Impuesto, not on the object reference, so a different object
        /// with the same concept id still removes the stored entry. Only the first match goes: if
        /// two entries share id 5, one call leaves the second in place. A null collection or no
        /// match makes the call do nothing.
        /// </summary>
        public void RemoveImpuesto(IImpuestos impuesto)
        {
            if (Merlin_Movimientos_Novedades_Impuestos != null)
            {
                // The predicate reads impuesto.NumIdConcepto_Impuesto for each element. A null
                // impuesto therefore throws only when the collection has at least one entry; on an
                // empty collection the call returns quietly.
                Merlin_Movimientos_Novedades_Impuestos itemDel = Merlin_Movimientos_Novedades_Impuestos.Where(x => x.NumIdConcepto_Impuesto == impuesto.NumIdConcepto_Impuesto).FirstOrDefault();

                if (itemDel != null)
                    Merlin_Movimientos_Novedades_Impuestos.Remove(itemDel);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> _Merlin_Movimientos_Novedades_Impuestos;
        /// <summary>
        /// SQLite-net's Ignore attribute keeps this collection out of the table mapping, so tax
        /// entries are not stored as a column of this row.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos
        {
            get { return _Merlin_Movimientos_Novedades_Impuestos; }
            set { SetProperty(ref _Merlin_Movimientos_Novedades_Impuestos, value); }
        }

        /// <summary>
        /// Copies the document id, transaction id and concept id from this line at the moment of
        /// the call, and the copies are not linked afterwards. For example, a line with
        /// NumIdTransaccion 42 produces a tax entry holding 42; setting the line to 43 later leaves
        /// that entry at 42.
        /// </summary>
        public IImpuestos NewImpuesto()
        {
            Merlin_Movimientos_Novedades_Impuestos impnew = new Merlin_Movimientos_Novedades_Impuestos()
            {
                StrIdDocumento = this.StrIdDocumento,
                NumIdTransaccion = this.NumIdTransaccion,
                NumIdConcepto = this.NumIdConcepto,
                IsSelected = true,
            };

            // Recreates the collection through the property setter if it was set to null, so a new
            // tax can always be added here.
            if (Merlin_Movimientos_Novedades_Impuestos == null)
                Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>();

            // The entry is added before it is returned, so the caller gets an object already in
            // the collection, and its later edits show up through Impuestos.
            Merlin_Movimientos_Novedades_Impuestos.Add(impnew);
            return impnew;

        }

        /// <summary>
        /// These two tax collections are auto-properties: they skip SetProperty, are not marked
        /// [Ignore] and start null. Impuestos, NewImpuesto and RemoveImpuesto never read or write
        /// them.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos { set; get; }
        public ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { set; get; }

        private ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;
        public ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales
        {
            get { return _Merlin_Movimientos_Seriales; }
            set { SetProperty(ref _Merlin_Movimientos_Seriales, value); }
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _Merlin_Movimientos_Pedidos_DetalleReserva;
        public ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> Merlin_Movimientos_Pedidos_DetalleReserva
        {
            get { return _Merlin_Movimientos_Pedidos_DetalleReserva; }
            set { SetProperty(ref _Merlin_Movimientos_Pedidos_DetalleReserva, value); }
        }

        private Merlin_Contratos _Merlin_Tercero_Detalle;
        /// <summary>
        /// Holds a Merlin_Contratos object. The NumIdContrato and NumIdTercero values stored
        /// further down are not synchronized with it by this class.
        /// </summary>
        public Merlin_Contratos Merlin_Tercero_Detalle
        {
            get { return _Merlin_Tercero_Detalle; }
            set { SetProperty(ref _Merlin_Tercero_Detalle, value); }
        }

        private ICollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        /// <summary>
        /// Typed as ICollection rather than ObservableCollection, so any collection type can be
        /// assigned. It starts null.
        /// </summary>
        public ICollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get { return _EvvaRex_inv_MovimientoLote; }
            set { SetProperty(ref _EvvaRex_inv_MovimientoLote, value); }
        }

        private bool _CapturarInfoLotes;
        /// <summary>
        /// Stored flag only. Nothing in this class fills EvvaRex_inv_MovimientoLote or StrLote
        /// because of it.
        /// </summary>
        public bool CapturarInfoLotes
        {
            get { return _CapturarInfoLotes; }
            set { SetProperty(ref _CapturarInfoLotes, value); }
        }

        private IDetalleMovimientoDetallesAdicionalStatus _EstadoDetallesAdcionales;
        /// <summary>
        /// Created on the first read, with this line passed to its constructor, so every instance
        /// has one without the constructor building it. Assigning null does not last: the next read
        /// creates a fresh object. A non-null object assigned through the setter is returned as
        /// given.
        /// </summary>
        public IDetalleMovimientoDetallesAdicionalStatus EstadoDetallesAdcionales
        {
            get
            {
                // Assigns the field directly, so the lazy creation does not go through SetProperty
                // the way the setter below does.
                if (_EstadoDetallesAdcionales == null)
                    _EstadoDetallesAdcionales = new IDetalleMovimientoDetallesAdicionalStatus(this);
                return _EstadoDetallesAdcionales;
            }
            set { SetProperty(ref _EstadoDetallesAdcionales, value); }
        }

        private bool _ForzarValidacion;
        /// <summary>
        /// The only property here written through SetPropertyNocheckChange instead of SetProperty.
        /// It therefore takes a separate base-class path from every other field, and switching it
        /// to SetProperty would change how its writes are handled.
        /// </summary>
        public bool ForzarValidacion
        {
            get { return _ForzarValidacion; }
            set { SetPropertyNocheckChange(ref _ForzarValidacion, value); }
        }

        private Merlin_Movimientos_Info_Alquiler _Merlin_Movimientos_Info_Alquiler;
        public Merlin_Movimientos_Info_Alquiler Merlin_Movimientos_Info_Alquiler
        {
            get { return _Merlin_Movimientos_Info_Alquiler; }
            set { SetProperty(ref _Merlin_Movimientos_Info_Alquiler, value); }
        }

        private decimal _NumIdTransaccion;
        /// <summary>
        /// Identifiers in this class are decimal, not integer. NewImpuesto copies this value, along
        /// with StrIdDocumento and NumIdConcepto, into each new tax entry.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        private int _IntIdEmpresa;
        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            set { SetProperty(ref _IntIdEmpresa, value); }
        }

        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }

        private int _IntIdDocumento;
        public int IntIdDocumento
        {
            get { return _IntIdDocumento; }
            set { SetProperty(ref _IntIdDocumento, value); }
        }

        private decimal _NumDocumentonumero;
        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { SetProperty(ref _NumDocumentonumero, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        private string _StrIdDocumentoCruce;
        /// <summary>
        /// StrIdDocumentoCruce and StrIdDocumentoCruceOriginal are independent fields. This class
        /// never copies one into the other, so keeping the first value is up to the caller.
        /// </summary>
        public string StrIdDocumentoCruce
        {
            get { return _StrIdDocumentoCruce; }
            set { SetProperty(ref _StrIdDocumentoCruce, value); }
        }

        private string _StrIdDocumentoCruceOriginal;
        public string StrIdDocumentoCruceOriginal
        {
            get { return _StrIdDocumentoCruceOriginal; }
            set { SetProperty(ref _StrIdDocumentoCruceOriginal, value); }
        }

        private int? _IntIdmedioPago;
        /// <summary>
        /// Nullable, unlike IntIdDocumento and IntIdModulo, so null can mark it as unset where
        /// those int fields would read 0.
        /// </summary>
        public int? IntIdmedioPago
        {
            get { return _IntIdmedioPago; }
            set { SetProperty(ref _IntIdmedioPago, value); }
        }

        private decimal _NumIdprecio;
        public decimal NumIdprecio
        {
            get { return _NumIdprecio; }
            set { SetProperty(ref _NumIdprecio, value); }
        }

        private decimal _NumValorFacturacion;
        /// <summary>
        /// NumValorFacturacion and NumValorFacturacionDigitado are kept apart, and neither is
        /// copied into the other here. The second is nullable, so null can show that no value was
        /// entered.
        /// </summary>
        public decimal NumValorFacturacion
        {
            get { return _NumValorFacturacion; }
            set { SetProperty(ref _NumValorFacturacion, value); }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private decimal _NumCantidad;
        /// <summary>
        /// NumCantidad, NumCantidad_Opc, NumCantidadDigitada, NumCantidadRechazada,
        /// NumCantidadDespachada and NumCantidadObsequio are all stored independently. Nothing here
        /// checks their relations; for example, a NumCantidadDespachada of 12 beside a NumCantidad
        /// of 10 is accepted as is.
        /// </summary>
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        private int _IntIdLista;
        public int IntIdLista
        {
            get { return _IntIdLista; }
            set { SetProperty(ref _IntIdLista, value); }
        }

        private decimal _NumValor;
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }

        private short _NumCuotas;
        /// <summary>
        /// Stored as a short, so it cannot hold values above 32767.
        /// </summary>
        public short NumCuotas
        {
            get { return _NumCuotas; }
            set { SetProperty(ref _NumCuotas, value); }
        }

        private int _IntVencimientos;
        public int IntVencimientos
        {
            get { return _IntVencimientos; }
            set { SetProperty(ref _IntVencimientos, value); }
        }

        private string _StrIdCr_Db;
        /// <summary>
        /// Kept as a string. The TipoCreditoDebito defaults at the end of the class are never used
        /// to fill it.
        /// </summary>
        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { SetProperty(ref _StrIdCr_Db, value); }
        }

        private string _StrObservacionConcepto;
        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value); }
        }

        private decimal? _NumIdServicio;
        public decimal? NumIdServicio
        {
            get { return _NumIdServicio; }
            set { SetProperty(ref _NumIdServicio, value); }
        }

        private int _IntIdModulo;
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }

        private int _IntTipoRegistro;
        public int IntTipoRegistro
        {
            get { return _IntTipoRegistro; }
            set { SetProperty(ref _IntTipoRegistro, value); }
        }

        private int? _IntDiasEnServicio;
        public int? IntDiasEnServicio
        {
            get { return _IntDiasEnServicio; }
            set { SetProperty(ref _IntDiasEnServicio, value); }
        }

        private string _StrUsuarioGenera;
        public string StrUsuarioGenera
        {
            get { return _StrUsuarioGenera; }
            set { SetProperty(ref _StrUsuarioGenera, value); }
        }

        private DateTime _DatFechaGenera;
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until it is set. DatFechaDesde
        /// and DatFechaHasta are nullable, and nothing here checks that Desde is not later than
        /// Hasta.
        /// </summary>
        public DateTime DatFechaGenera
        {
            get { return _DatFechaGenera; }
            set { SetProperty(ref _DatFechaGenera, value); }
        }

        private DateTime? _DatFechaDesde;
        public DateTime? DatFechaDesde
        {
            get { return _DatFechaDesde; }
            set { SetProperty(ref _DatFechaDesde, value); }
        }

        private DateTime? _DatFechaHasta;
        public DateTime? DatFechaHasta
        {
            get { return _DatFechaHasta; }
            set { SetProperty(ref _DatFechaHasta, value); }
        }

        private decimal? _NumIdTransaccionTransitorio;
        /// <summary>
        /// NumIdTransaccionTransitorio, NumIdtransaccionreferencia and NumIdtransaccionParent are
        /// nullable links to other transaction ids. They are only stored, with no check that they
        /// differ from NumIdTransaccion.
        /// </summary>
        public decimal? NumIdTransaccionTransitorio
        {
            get { return _NumIdTransaccionTransitorio; }
            set { SetProperty(ref _NumIdTransaccionTransitorio, value); }
        }

        private string _StrIdDocumentoCausacion;
        public string StrIdDocumentoCausacion
        {
            get { return _StrIdDocumentoCausacion; }
            set { SetProperty(ref _StrIdDocumentoCausacion, value); }
        }

        private decimal? _NumIdProyectoCliente;
        public decimal? NumIdProyectoCliente
        {
            get { return _NumIdProyectoCliente; }
            set { SetProperty(ref _NumIdProyectoCliente, value); }
        }

        private decimal _NumValorDescuentoComercial;
        /// <summary>
        /// NumValorDescuentoComercial, NumPorcentajeDescuento and NumBaseDescuentoComercial are
        /// stored separately, and no amount is derived from the percentage. A 10 percent discount
        /// on a base of 200 leaves this field at whatever was last written, not 20, until a caller
        /// sets it.
        /// </summary>
        public decimal NumValorDescuentoComercial
        {
            get { return _NumValorDescuentoComercial; }
            set { SetProperty(ref _NumValorDescuentoComercial, value); }
        }

        private int? _IntIdUM;
        public int? IntIdUM
        {
            get { return _IntIdUM; }
            set { SetProperty(ref _IntIdUM, value); }
        }

        private decimal _NumValorMonedaTrans;
        public decimal NumValorMonedaTrans
        {
            get { return _NumValorMonedaTrans; }
            set { SetProperty(ref _NumValorMonedaTrans, value); }
        }

        private decimal? _NumIdTercero;
        public decimal? NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }

        private decimal? _NumIdEmpaque;
        public decimal? NumIdEmpaque
        {
            get { return _NumIdEmpaque; }
            set { SetProperty(ref _NumIdEmpaque, value); }
        }

        private int? _IntIdBodega;
        public int? IntIdBodega
        {
            get { return _IntIdBodega; }
            set { SetProperty(ref _IntIdBodega, value); }
        }

        private int? _IntIdMovimientoInv;
        public int? IntIdMovimientoInv
        {
            get { return _IntIdMovimientoInv; }
            set { SetProperty(ref _IntIdMovimientoInv, value); }
        }

        private decimal _NumCostoUnitaro;
        /// <summary>
        /// NumCostoTotal is not recomputed from NumCostoUnitaro and NumCantidad. With a unit cost
        /// of 3 and a quantity of 4, it keeps its last written value rather than 12.
        /// </summary>
        public decimal NumCostoUnitaro
        {
            get { return _NumCostoUnitaro; }
            set { SetProperty(ref _NumCostoUnitaro, value); }
        }

        private decimal _NumCostoTotal;
        public decimal NumCostoTotal
        {
            get { return _NumCostoTotal; }
            set { SetProperty(ref _NumCostoTotal, value); }
        }

        private string _StrLote;
        public string StrLote
        {
            get { return _StrLote; }
            set { SetProperty(ref _StrLote, value); }
        }

        private string _StrOrdenProduccion;
        public string StrOrdenProduccion
        {
            get { return _StrOrdenProduccion; }
            set { SetProperty(ref _StrOrdenProduccion, value); }
        }

        private int? _IntIdCentroDeCostos;
        public int? IntIdCentroDeCostos
        {
            get { return _IntIdCentroDeCostos; }
            set { SetProperty(ref _IntIdCentroDeCostos, value); }
        }

        private int? _IntIdVehiculo;
        public int? IntIdVehiculo
        {
            get { return _IntIdVehiculo; }
            set { SetProperty(ref _IntIdVehiculo, value); }
        }

        private decimal? _NumIdTerceroVendedor;
        public decimal? NumIdTerceroVendedor
        {
            get { return _NumIdTerceroVendedor; }
            set { SetProperty(ref _NumIdTerceroVendedor, value); }
        }

        private decimal? _NumPorcentajeDescuento;
        public decimal? NumPorcentajeDescuento
        {
            get { return _NumPorcentajeDescuento; }
            set { SetProperty(ref _NumPorcentajeDescuento, value); }
        }

        private decimal? _NumCantidadPeriodosAlquiler;
        public decimal? NumCantidadPeriodosAlquiler
        {
            get { return _NumCantidadPeriodosAlquiler; }
            set { SetProperty(ref _NumCantidadPeriodosAlquiler, value); }
        }

        private decimal? _NumCostoEstandar;
        public decimal? NumCostoEstandar
        {
            get { return _NumCostoEstandar; }
            set { SetProperty(ref _NumCostoEstandar, value); }
        }

        private decimal? _NumValorFacturacionDigitado;
        public decimal? NumValorFacturacionDigitado
        {
            get { return _NumValorFacturacionDigitado; }
            set { SetProperty(ref _NumValorFacturacionDigitado, value); }
        }

        private string _DetalleAdicional;
        public string DetalleAdicional
        {
            get { return _DetalleAdicional; }
            set { SetProperty(ref _DetalleAdicional, value); }
        }

        private string _PO;
        public string PO
        {
            get { return _PO; }
            set { SetProperty(ref _PO, value); }
        }

        private string _SP;
        public string SP
        {
            get { return _SP; }
            set { SetProperty(ref _SP, value); }
        }

        private string _OrdenCliente;
        public string OrdenCliente
        {
            get { return _OrdenCliente; }
            set { SetProperty(ref _OrdenCliente, value); }
        }

        private decimal? _NumIdConceptoEmpaque;
        public decimal? NumIdConceptoEmpaque
        {
            get { return _NumIdConceptoEmpaque; }
            set { SetProperty(ref _NumIdConceptoEmpaque, value); }
        }

        private decimal _NumCantidadEmpaques;
        /// <summary>
        /// NumCantidadEmpaques and NumCantidadPorEmpaque are stored as given. Their product, for
        /// example 2 times 6 giving 12, is not written into NumCantidad by this class.
        /// </summary>
        public decimal NumCantidadEmpaques
        {
            get { return _NumCantidadEmpaques; }
            set { SetProperty(ref _NumCantidadEmpaques, value); }
        }

        private decimal _NumCantidadPorEmpaque;
        public decimal NumCantidadPorEmpaque
        {
            get { return _NumCantidadPorEmpaque; }
            set { SetProperty(ref _NumCantidadPorEmpaque, value); }
        }

        private int? _GrupoEmpaque;
        public int? GrupoEmpaque
        {
            get { return _GrupoEmpaque; }
            set { SetProperty(ref _GrupoEmpaque, value); }
        }

        private decimal? _NumIdtransaccionreferencia;
        public decimal? NumIdtransaccionreferencia
        {
            get { return _NumIdtransaccionreferencia; }
            set { SetProperty(ref _NumIdtransaccionreferencia, value); }
        }

        private int? _IntIdUM_Opc;
        public int? IntIdUM_Opc
        {
            get { return _IntIdUM_Opc; }
            set { SetProperty(ref _IntIdUM_Opc, value); }
        }

        private decimal? _NumCantidad_Opc;
        public decimal? NumCantidad_Opc
        {
            get { return _NumCantidad_Opc; }
            set { SetProperty(ref _NumCantidad_Opc, value); }
        }

        private int? _IntIdConceptoTransaccional;
        public int? IntIdConceptoTransaccional
        {
            get { return _IntIdConceptoTransaccional; }
            set { SetProperty(ref _IntIdConceptoTransaccional, value); }
        }

        private decimal _NumCantidadObsequio;
        public decimal NumCantidadObsequio
        {
            get { return _NumCantidadObsequio; }
            set { SetProperty(ref _NumCantidadObsequio, value); }
        }

        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value); }
        }

        private int? _FirstCustBoxId;
        public int? FirstCustBoxId
        {
            get { return _FirstCustBoxId; }
            set { SetProperty(ref _FirstCustBoxId, value); }
        }

        private decimal? _NumCantidadDigitada;
        public decimal? NumCantidadDigitada
        {
            get { return _NumCantidadDigitada; }
            set { SetProperty(ref _NumCantidadDigitada, value); }
        }

        private decimal? _NumCantidadRechazada;
        public decimal? NumCantidadRechazada
        {
            get { return _NumCantidadRechazada; }
            set { SetProperty(ref _NumCantidadRechazada, value); }
        }

        private string _DocumentoReferencia;
        public string DocumentoReferencia
        {
            get { return _DocumentoReferencia; }
            set { SetProperty(ref _DocumentoReferencia, value); }
        }

        private bool _RegistroConfirmado;
        /// <summary>
        /// RegistroConfirmado and Importado are stored flags. No setter in this class checks them
        /// before accepting a change to any other field.
        /// </summary>
        public bool RegistroConfirmado
        {
            get { return _RegistroConfirmado; }
            set { SetProperty(ref _RegistroConfirmado, value); }
        }

        private int _Version;
        /// <summary>
        /// Written like any other field. Nothing in this class increments it when other properties
        /// change.
        /// </summary>
        public int Version
        {
            get { return _Version; }
            set { SetProperty(ref _Version, value); }
        }

        private string _StrIdDocumentoPresupuesto;
        public string StrIdDocumentoPresupuesto
        {
            get { return _StrIdDocumentoPresupuesto; }
            set { SetProperty(ref _StrIdDocumentoPresupuesto, value); }
        }

        private decimal? _IdDoc;
        public decimal? IdDoc
        {
            get { return _IdDoc; }
            set { SetProperty(ref _IdDoc, value); }
        }

        private bool _BitGenerarOPAlvender;
        public bool BitGenerarOPAlvender
        {
            get { return _BitGenerarOPAlvender; }
            set { SetProperty(ref _BitGenerarOPAlvender, value); }
        }

        private decimal? _GramaMovimientoId;
        public decimal? GramaMovimientoId
        {
            get { return _GramaMovimientoId; }
            set { SetProperty(ref _GramaMovimientoId, value); }
        }

        private short? _IntIdEstadoItem;
        public short? IntIdEstadoItem
        {
            get { return _IntIdEstadoItem; }
            set { SetProperty(ref _IntIdEstadoItem, value); }
        }

        private int? _IntIdTiempo;
        public int? IntIdTiempo
        {
            get { return _IntIdTiempo; }
            set { SetProperty(ref _IntIdTiempo, value); }
        }

        private short _IntStatus;
        public short IntStatus
        {
            get { return _IntStatus; }
            set { SetProperty(ref _IntStatus, value); }
        }

        private decimal _NumCantidadDespachada;
        public decimal NumCantidadDespachada
        {
            get { return _NumCantidadDespachada; }
            set { SetProperty(ref _NumCantidadDespachada, value); }
        }

        private decimal _NumCantidadPerdidasRupturas;
        public decimal NumCantidadPerdidasRupturas
        {
            get { return _NumCantidadPerdidasRupturas; }
            set { SetProperty(ref _NumCantidadPerdidasRupturas, value); }
        }

        private decimal? _NumIdDiagnostico;
        public decimal? NumIdDiagnostico
        {
            get { return _NumIdDiagnostico; }
            set { SetProperty(ref _NumIdDiagnostico, value); }
        }

        private decimal? _NumIdtransaccionParent;
        public decimal? NumIdtransaccionParent
        {
            get { return _NumIdtransaccionParent; }
            set { SetProperty(ref _NumIdtransaccionParent, value); }
        }

        private decimal _Aiu_A;
        /// <summary>
        /// Aiu_A, Aiu_I and Aiu_U are three independent decimals, each defaulting to 0. This class
        /// keeps no total of them.
        /// </summary>
        public decimal Aiu_A
        {
            get { return _Aiu_A; }
            set { SetProperty(ref _Aiu_A, value); }
        }

        private decimal _Aiu_I;
        public decimal Aiu_I
        {
            get { return _Aiu_I; }
            set { SetProperty(ref _Aiu_I, value); }
        }

        private decimal _Aiu_U;
        public decimal Aiu_U
        {
            get { return _Aiu_U; }
            set { SetProperty(ref _Aiu_U, value); }
        }

        private decimal _IntObsequio;
        /// <summary>
        /// Declared as a decimal, so it can hold fractional values.
        /// </summary>
        public decimal IntObsequio
        {
            get { return _IntObsequio; }
            set { SetProperty(ref _IntObsequio, value); }
        }

        private string _StrIdDocumentoreferencia;
        public string StrIdDocumentoreferencia
        {
            get { return _StrIdDocumentoreferencia; }
            set { SetProperty(ref _StrIdDocumentoreferencia, value); }
        }

        private decimal? _ValorImpuestoDescontado;
        public decimal? ValorImpuestoDescontado
        {
            get { return _ValorImpuestoDescontado; }
            set { SetProperty(ref _ValorImpuestoDescontado, value); }
        }

        private decimal? _CantidadEnPromo;
        public decimal? CantidadEnPromo
        {
            get { return _CantidadEnPromo; }
            set { SetProperty(ref _CantidadEnPromo, value); }
        }

        private string _InfoPromo;
        public string InfoPromo
        {
            get { return _InfoPromo; }
            set { SetProperty(ref _InfoPromo, value); }
        }

        private bool _Importado;
        public bool Importado
        {
            get { return _Importado; }
            set { SetProperty(ref _Importado, value); }
        }

        private decimal? _NumBaseDescuentoComercial;
        public decimal? NumBaseDescuentoComercial
        {
            get { return _NumBaseDescuentoComercial; }
            set { SetProperty(ref _NumBaseDescuentoComercial, value); }
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1
        {
            get { return _Merlin_ConceptosFacturacion1; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion1, value); }
        }

        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
        {
            get { return _Merlin_INV_Bodegas; }
            set { SetProperty(ref _Merlin_INV_Bodegas, value); }
        }

        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento
        {
            get { return _Merlin_INV_TipoMovimiento; }
            set { SetProperty(ref _Merlin_INV_TipoMovimiento, value); }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        private Merlin_Movimientos_Novedades_Empaques _Merlin_Movimientos_Novedades_Empaques;
        [Ignore]
        public virtual Merlin_Movimientos_Novedades_Empaques Merlin_Movimientos_Novedades_Empaques
        {
            get { return _Merlin_Movimientos_Novedades_Empaques; }
            set { SetProperty(ref _Merlin_Movimientos_Novedades_Empaques, value); }
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
            get { return _Merlin_UnidadesDeMedida; }
            set { SetProperty(ref _Merlin_UnidadesDeMedida, value); }
        }

        private Merlin_vehiculos_MaestroVehiculos _Merlin_vehiculos_MaestroVehiculos;
        [Ignore]
        public virtual Merlin_vehiculos_MaestroVehiculos Merlin_vehiculos_MaestroVehiculos
        {
            get { return _Merlin_vehiculos_MaestroVehiculos; }
            set { SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value); }
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades
        {
            get { return _Merlin_Movimientos_Kit_Componentes_Novedades; }
            set { SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Novedades, value); }
        }

        private ObservableCollection<Merlin_Movimientos_Novedades_CentrosDeCosto> _Merlin_Movimientos_Novedades_CentrosDeCosto;
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_CentrosDeCosto> Merlin_Movimientos_Novedades_CentrosDeCosto
        {
            get { return _Merlin_Movimientos_Novedades_CentrosDeCosto; }
            set { SetProperty(ref _Merlin_Movimientos_Novedades_CentrosDeCosto, value); }
        }

        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto
        {
            get { return _Merlin_ParametrosEmpresa_CentrosDeCosto; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }
        }

        private Merlin_ListaPreciosdetalle _Merlin_ListaPreciosdetalle;
        [Ignore]
        public virtual Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle
        {
            get { return _Merlin_ListaPreciosdetalle; }
            set { SetProperty(ref _Merlin_ListaPreciosdetalle, value); }
        }

        /// <summary>
        /// Property initializers set these defaults before the constructor body runs: Credito for
        /// the two Cr properties and Debito for the two Db ones. As auto-properties their writes
        /// skip SetProperty, and no member of this class reads them.
        /// </summary>
        public TipoCreditoDebito AnticiposDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito AnticiposDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        public TipoCreditoDebito IngresosDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito EgresosDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        /// <summary>
        /// These auto-properties have no backing field and no SetProperty call. The decimals
        /// default to 0, while NumPorcentajeImpoconsumo and StrValornocontable default to null.
        /// </summary>
        public decimal NumCostoUltimaCompra { get; set; }
        public decimal NumCostoPromedio { get; set; }
        public decimal NumId { get; set; }
        public decimal NumIdTransaccionSistema { get; set; }
        public decimal? NumPorcentajeImpoconsumo { get; set; }
        public decimal NumPrueba1 { get; set; }
        public string StrValornocontable { get; set; }
    }
}
