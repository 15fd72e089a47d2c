/*
 * Models one detail line of a sales or purchase movement. It holds the line's identifiers,
 * quantities, prices, costs, discounts, warehouse, lot and document references, plus optional
 * navigation objects. Most setters go through BaseModel's SetProperty, while a group of
 * auto-properties and the [Ignore]/[SQLite.Ignore] members hold extra values. Taxes are reached
 * through one interface-typed view, Impuestos, which uses TableType to pick one of three typed tax
 * lists, so TableType must be set before reading or assigning Impuestos. NewImpuesto and
 * RemoveImpuesto always work on Merlin_Movimientos_Impuestos. Two status objects are built lazily
 * on first read and are bound to this line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using SQLite;
using EvvaRex.Modelos.Shared.Contabilidad;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Inherits SetProperty and SetPropertyNocheckChange from BaseModel, and nearly every backed
    /// property below uses them. Implements IDetalleMovimiento, IControlable, IValidable, IEntity,
    /// IMovimientoContable and ISaldoInicial, so one instance can be passed wherever any of those
    /// contracts is expected.
    /// </summary>
    public class Merlin_Movimientos : BaseModel, IDetalleMovimiento, IControlable, IValidable, IEntity, IMovimientoContable, ISaldoInicial
    {

        #region Variables Ignoradas en Base de datos
        string _UPCCode;
        /// <summary>
        /// Stored through SetProperty. The getter returns the field as stored, so it reads null
        /// until a value is assigned.
        /// </summary>
        public string UPCCode
        {
            get { return _UPCCode; }
            set
            {
                SetProperty(ref _UPCCode, value);
            }
        }

        /// <summary>
        /// A plain auto-property. Unlike the backed properties next to it, it does not go through
        /// SetProperty.
        /// </summary>
        public string LastFieldAfectedByBehavior { get; set; }

        DetalleMovimientoAuxiliar _Auxiliar;
        /// <summary>
        /// Holds an auxiliary detail object by reference. Nothing in this class creates it, so it
        /// stays null until a caller assigns one.
        /// </summary>
        public DetalleMovimientoAuxiliar Auxiliar
        {
            get { return _Auxiliar; }
            set
            {
                SetProperty(ref _Auxiliar, value);
            }
        }
        /// <summary>
        /// This run of auto-properties, down to StrIdDocContableCruce, bypasses SetProperty.
        /// StrIdCrDb here and StrIdCr_Db further down are two separate properties, and each keeps
        /// its own value.
        /// </summary>
        public string StrCuenta { get; set; }
        public int IntIdComprobante { get; set; }
        public decimal NumIdLote { get; set; }

        /// <summary>
        /// Nullable, so an unset rate (null) stays distinct from an explicit zero rate.
        /// </summary>
        public decimal? NumPorcentajeImpuesto { get; set; }

        public decimal NumValorBase { get; set; }

        public int IntPlazo { get; set; }

        public string StrDetalle { get; set; }

        public string StrIdCrDb { get; set; }

        public string StrIdDocContable { get; set; }

        public string StrNit { get; set; }

        public string StrTipoDetalleTotal { get; set; }

        public decimal NumValorContable { get; set; }

        public string StrIdDocContableCruce { get; set; }

        /// <summary>
        /// An auto-property, so it starts at the enum member whose value is 0 until it is assigned.
        /// </summary>
        public MovimientosContablesEspeciales TipoMovEspecial { get; set; }

        EstadoProceso _InconsistenciasContables;
        /// <summary>
        /// Lazily created. The first read builds an EstadoProceso bound to this line and caches it,
        /// so later reads return the same instance.
        /// </summary>
        public EstadoProceso InconsistenciasContables
        {
            get { return _InconsistenciasContables ?? (_InconsistenciasContables = new EstadoProceso(this)); }
            set
            {
                // Writes the field directly, with no SetProperty call. Assigning null is allowed;
                // the next read then builds a fresh EstadoProceso for this line.
                _InconsistenciasContables = value;
            }
        }



        /// <summary>
        /// Para las cuentas de Activos determina este SALDO_POSITIVO / SALDO_NEGATIVO 
        /// </summary>
        public int TipoSaldo { get; set; }

        string _CodigoConceptoEmpaque;

        /// <summary>
        /// A virtual navigation reference with no backing field or SetProperty. Nothing in this
        /// class fills it.
        /// </summary>
        public virtual Merlin_cajas Merlin_cajas { get; set; }
        /// <summary>
        /// Backed by _CodigoConceptoEmpaque, which is declared above the Merlin_cajas property
        /// rather than next to this one.
        /// </summary>
        public string CodigoConceptoEmpaque
        {
            get { return this._CodigoConceptoEmpaque; }
            set
            {
                SetProperty(ref _CodigoConceptoEmpaque, value);
            }
        }
        string _CustCode;
        /// <summary>
        /// Source: https://docs.microsoft.com/en-us/dynamics365/commerce/entity-store/data-entities-code/commerce-sales-transaction-entities
        /// "For existing customers, Dynamics 365 Commerce uses UPC as the lookup key to find the Microsoft Dynamics 365 Supply chain Management item number and the variant ID provided."
        /// </summary>
        public string CustCode
        {
            // Returns the stored field as is, so it is null until a value is assigned.
            get { return _CustCode; }
            set
            {
                SetProperty(ref _CustCode, value);
            }
        }

        decimal _NumValorBruto;
        /// <summary>
        /// Es el valor base sin IVA ni Descuentos, de lo contrario se considera como VALOR USADO
        /// </summary>
        public decimal NumValorBruto
        {
            // A stored value. No member of this class calculates it from quantity, price or
            // discounts.
            get { return _NumValorBruto; }
            set
            {
                SetProperty(ref _NumValorBruto, value);
            }
        }

        decimal _SubTotal;
        /// <summary>
        /// Es el Valor total para el detalle de la transaccion a excepcion de los Impuestos
        /// </summary>
        public decimal SubTotal
        {
            // A stored figure set by callers. This class never recalculates it when NumCantidad or
            // NumValor change.
            get { return _SubTotal; }
            set
            {
                SetProperty(ref _SubTotal, value);
            }
        }

        /// <summary>
        /// Total Impuestos
        /// </summary>
        decimal _ValorTotalImpuestos;
        /// <summary>
        /// A stored tax amount. It is independent of TotalImpuestos, which sums the tax rates from
        /// Impuestos instead of holding an amount.
        /// </summary>
        public decimal ValorTotalImpuestos
        {
            get { return _ValorTotalImpuestos; }
            set
            {
                SetProperty(ref _ValorTotalImpuestos, value);
            }
        }

        bool _InvNegativo;
        /// <summary>
        /// Defaults to false. Only an explicit assignment through SetProperty changes it.
        /// </summary>
        public bool InvNegativo
        {
            get { return _InvNegativo; }
            set
            {
                SetProperty(ref _InvNegativo, value);
            }
        }

        bool _PermitirValorCero;

        /// <summary>
        /// Defaults to false like the other bool flags here, and changes only by explicit
        /// assignment.
        /// </summary>
        public bool PermitirValorCero
        {
            get { return _PermitirValorCero; }
            set
            {
                SetProperty(ref _PermitirValorCero, value);
            }
        }

        /// <summary>
        /// Has no setter and always returns OrigenDelMovimiento.ComprasVentas, whatever the line's
        /// module or document.
        /// </summary>
        public OrigenDelMovimiento OrigenMov
        {
            get
            {
                return OrigenDelMovimiento.ComprasVentas;
            }
        }
        #endregion

        #region IMPUESTOS De DOCUMENTOS

        /// <summary>
        /// Not created by the constructor. Impuestos reads and replaces this list only when
        /// TableType is typeof(Merlin_Movimientos_Novedades_Impuestos).
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos { get; set; }

        /// <summary>
        /// Not created by the constructor. Impuestos returns this list when TableType is any type
        /// other than null or one of the other two tax table types.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos { get; set; }

        /// <summary>
        /// Each read builds a new List from the typed collection that TableType selects. Adding to
        /// or removing from the returned list therefore leaves the stored collection unchanged; use
        /// the setter, NewImpuesto or RemoveImpuesto instead. TotalImpuestos sums NumTasa/100 over
        /// this list, so rates of 19 and 8 give 0.19 + 0.08 = 0.27.
        /// </summary>
        public ICollection<IImpuestos> Impuestos
        {
            get
            {
                // A null TableType counts as the base tax table. A freshly built line therefore
                // reads the constructor's empty Merlin_Movimientos_Impuestos and gets an empty
                // list rather than an exception.
                if (TableType == null || TableType == typeof(Merlin_Movimientos_Impuestos))
                    return Merlin_Movimientos_Impuestos.Cast<IImpuestos>().ToList();
                else if (TableType == typeof(Merlin_Movimientos_Novedades_Impuestos))
                    return Merlin_Movimientos_Novedades_Impuestos.Cast<IImpuestos>().ToList();
                else
                    return Merlin_Movimientos_Pedidos_Impuestos.Cast<IImpuestos>().ToList();
            }
            // Replaces the selected typed collection with a new ObservableCollection holding the
            // given items. Every element must be the target concrete type, or Cast throws
            // InvalidCastException when the list is built. A null value makes Cast throw
            // ArgumentNullException.
            set
            {
                if (TableType == typeof(Merlin_Movimientos_Novedades_Impuestos))
                {
                    Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>(value.Cast<Merlin_Movimientos_Novedades_Impuestos>().ToList());
                }
                else if (TableType == typeof(Merlin_Movimientos_Pedidos_Impuestos))
                {
                    Merlin_Movimientos_Pedidos_Impuestos = new ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>(value.Cast<Merlin_Movimientos_Pedidos_Impuestos>().ToList());
                }
                else if (TableType == null || TableType == typeof(Merlin_Movimientos_Impuestos))
                    Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>(value.Cast<Merlin_Movimientos_Impuestos>().ToList());
            }
        }
        /// <summary>
        /// Creates a tax row that copies the line's current StrIdDocumento, NumIdTransaccion and
        /// NumIdConcepto and starts with IsSelected true. The row is added to
        /// Merlin_Movimientos_Impuestos, which is the list Impuestos reads when TableType is null
        /// or Merlin_Movimientos_Impuestos.
        /// </summary>
        public IImpuestos NewImpuesto()
        {

            // The identifiers are copied once, here. If this line's NumIdTransaccion changes
            // later, for example from 0 to 1520 after saving, the tax row keeps the old value.
            Merlin_Movimientos_Impuestos impuesto = new Merlin_Movimientos_Impuestos() { StrIdDocumento = StrIdDocumento, NumIdTransaccion = NumIdTransaccion, NumIdConcepto = NumIdConcepto , IsSelected = true};
            // Re-creates the list if a caller assigned null through the property or through
            // Impuestos, so the Add below cannot fail on a null collection.
            Merlin_Movimientos_Impuestos = Merlin_Movimientos_Impuestos ?? new ObservableCollection<Merlin_Movimientos_Impuestos>();
            Merlin_Movimientos_Impuestos.Add(impuesto);
            return impuesto;
        }
        /// <summary>
        /// Matches only on NumIdConcepto_Impuesto and removes just the first matching row. If two
        /// rows share that concept, one stays. If the list is null or nothing matches, nothing
        /// happens.
        /// </summary>
        public void RemoveImpuesto(IImpuestos impuesto)
        {
            if (Merlin_Movimientos_Impuestos != null)
            {
                // The impuesto argument is read inside the predicate, so it is dereferenced once
                // for each row compared.
                var imp = Merlin_Movimientos_Impuestos.Where(x => x.NumIdConcepto_Impuesto == impuesto.NumIdConcepto_Impuesto).FirstOrDefault();
                if (imp != null)
                    Merlin_Movimientos_Impuestos.Remove(imp);
            }
        }
        #endregion

        ICollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        /// <summary>
        /// Starts null because the constructor does not create it. Callers that enumerate lots must
        /// handle null.
        /// </summary>
        public ICollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get
            {
                return _EvvaRex_inv_MovimientoLote;
            }
            set
            {

                SetProperty(ref _EvvaRex_inv_MovimientoLote, value);
            }
        }

        bool _CapturarInfoLotes;
        /// <summary>
        /// A flag stored through SetProperty. Nothing in this class reads it or fills
        /// EvvaRex_inv_MovimientoLote based on it.
        /// </summary>
        public bool CapturarInfoLotes
        {
            get
            {
                return _CapturarInfoLotes;
            }
            set
            {

                SetProperty(ref _CapturarInfoLotes, value);
            }
        }
        IDetalleMovimientoDetallesAdicionalStatus _EstadoDetallesAdcionales;
        /// <summary>
        /// Lazily created like InconsistenciasContables. The first read builds an
        /// IDetalleMovimientoDetallesAdicionalStatus bound to this line, but unlike that property,
        /// assignments go through SetProperty.
        /// </summary>
        public IDetalleMovimientoDetallesAdicionalStatus EstadoDetallesAdcionales
        {
            get
            {
                return _EstadoDetallesAdcionales ?? (_EstadoDetallesAdcionales = new IDetalleMovimientoDetallesAdicionalStatus(this));
            }
            set
            {
                SetProperty(ref _EstadoDetallesAdcionales, value);
            }
        }


        /// <summary>
        /// Todas las transacciones validan inventario y cliente cuando llega a 
        /// BL_ValidarReglasNegocioMovimientosOnSave =true
        /// En aquellos campos como ordenamiento de compras si no se quiere que se aplique la validacion silenciosamente se debe modificar el el Til y canbiar el valor de la variable a FALSE
        /// </summary>
        bool _ForzarValidacion;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool ForzarValidacion
        {
            get
            {
                return _ForzarValidacion;
            }
            set
            {
                // The only setter in this class that uses SetPropertyNocheckChange instead of
                // SetProperty.
                SetPropertyNocheckChange(ref _ForzarValidacion, value);
            }
        }

        ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;

        /// <summary>
        /// A production collection, null until assigned. It is unrelated to DatosProduccion, which
        /// always returns null.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion { get => _Merlin_Movimientos_Produccion; set => SetProperty(ref _Merlin_Movimientos_Produccion, value); }


        /// <summary>
        /// Atributo para determinar la tabla al serelizar, para que el elemento que contenga info de la bd sea persistente al momento de cargar en colecciones
        /// Los tipo de tablas son estaticas ya que no el elemento no es inmutbale, sin embargo el elemento se puede agragar en entidades abtractas como movimientos_base
        /// </summary>
        public System.Type TableType { get; set; }

        /// <summary>
        /// Saldo de cartera
        /// </summary>
        public decimal SaldoCartera
        {
            // Backed by _SaldoCartera, which is declared further down inside the mergelinter
            // region. C# allows a field to be declared after the member that uses it.
            get { return _SaldoCartera; }
            set
            {
                SetProperty(ref _SaldoCartera, value);
            }

        }

        #region mergelinter
        decimal _SaldoCartera;

        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionEmpaque;

        /// <summary>
        /// A billing-concept object stored separately from Merlin_ConceptosFacturacion and
        /// Merlin_ConceptosFacturacion1. Setting NumIdConceptoEmpaque or CodigoConceptoEmpaque does
        /// not load or change it.
        /// </summary>
        public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionEmpaque { get => _Merlin_ConceptosFacturacionEmpaque; set => SetProperty(ref _Merlin_ConceptosFacturacionEmpaque, value); }

        ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _Merlin_Movimientos_Pedidos_DetalleReserva;

        /// <summary>
        /// Null until assigned. Nothing in this class creates it.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> Merlin_Movimientos_Pedidos_DetalleReserva { get => _Merlin_Movimientos_Pedidos_DetalleReserva; set => SetProperty(ref _Merlin_Movimientos_Pedidos_DetalleReserva, value); }

        ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;

        public ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales { get => _Merlin_Movimientos_Seriales; set => SetProperty(ref _Merlin_Movimientos_Seriales, value); }

        Merlin_Movimientos_Info_Alquiler _Merlin_Movimientos_Info_Alquiler;

        public Merlin_Movimientos_Info_Alquiler Merlin_Movimientos_Info_Alquiler { get => _Merlin_Movimientos_Info_Alquiler; set => SetProperty(ref _Merlin_Movimientos_Info_Alquiler, value); }

        /// <summary>
        /// An auto-property kept apart from the Merlin_ParametrosEmpresa_CentrosDeCosto navigation
        /// property. Setting one does not change the other.
        /// </summary>
        public Merlin_ParametrosEmpresa_CentrosDeCosto CentroDeCostos { get; set; }

        decimal _NumIdTransaccion;

        /// <summary>
        /// NewImpuesto copies this value into each tax row it creates.
        /// </summary>
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }

        int _IntIdEmpresa;

        public int IntIdEmpresa { get => _IntIdEmpresa; set => SetProperty(ref _IntIdEmpresa, value); }

        decimal _NumIdContrato;

        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }

        int _IntIdDocumento;

        public int IntIdDocumento { get => _IntIdDocumento; set => SetProperty(ref _IntIdDocumento, value); }

        decimal _NumDocumentonumero;

        public decimal NumDocumentonumero { get => _NumDocumentonumero; set => SetProperty(ref _NumDocumentonumero, value); }

        string _StrIdDocumento;

        /// <summary>
        /// NewImpuesto copies this value into each tax row at the moment the row is created.
        /// </summary>
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }

        string _StrIdDocumentoCruce;

        /// <summary>
        /// StrIdDocumentoCruce and StrIdDocumentoCruceOriginal are independent. Nothing in this
        /// class copies one into the other.
        /// </summary>
        public string StrIdDocumentoCruce { get => _StrIdDocumentoCruce; set => SetProperty(ref _StrIdDocumentoCruce, value); }

        string _StrIdDocumentoCruceOriginal;

        public string StrIdDocumentoCruceOriginal { get => _StrIdDocumentoCruceOriginal; set => SetProperty(ref _StrIdDocumentoCruceOriginal, value); }
        int? _IntIdmedioPago;

        public int? IntIdmedioPago { get => _IntIdmedioPago; set => SetProperty(ref _IntIdmedioPago, value); }

        decimal _NumIdprecio;

        public decimal NumIdprecio { get => _NumIdprecio; set => SetProperty(ref _NumIdprecio, value); }

        decimal _NumValorFacturacion;

        public decimal NumValorFacturacion { get => _NumValorFacturacion; set => SetProperty(ref _NumValorFacturacion, value); }

        decimal _NumIdConcepto;

        /// <summary>
        /// NewImpuesto copies this value into new tax rows as NumIdConcepto.
        /// </summary>
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }

        decimal _NumCantidad;

        /// <summary>
        /// NumCantidad, NumCantidad_Opc, NumCantidadDigitada and NumCantidadRechazada are separate
        /// stored values. None of them is derived from another here.
        /// </summary>
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }

        int _IntIdLista;

        public int IntIdLista { get => _IntIdLista; set => SetProperty(ref _IntIdLista, value); }

        decimal _NumValor;

        /// <summary>
        /// Stored as given. No member multiplies it by NumCantidad or applies
        /// NumPorcentajeDescuento.
        /// </summary>
        public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }

        short _NumCuotas;

        public short NumCuotas { get => _NumCuotas; set => SetProperty(ref _NumCuotas, value); }

        int _IntVencimientos;

        public int IntVencimientos { get => _IntVencimientos; set => SetProperty(ref _IntVencimientos, value); }

        string _StrIdCr_Db;

        public string StrIdCr_Db { get => _StrIdCr_Db; set => SetProperty(ref _StrIdCr_Db, value); }

        string _StrObservacionConcepto;

        public string StrObservacionConcepto { get => _StrObservacionConcepto; set => SetProperty(ref _StrObservacionConcepto, value); }
        decimal? _NumIdServicio;

        public decimal? NumIdServicio { get => _NumIdServicio; set => SetProperty(ref _NumIdServicio, value); }

        int _IntIdModulo;

        public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }

        int _IntTipoRegistro;

        public int IntTipoRegistro { get => _IntTipoRegistro; set => SetProperty(ref _IntTipoRegistro, value); }

        int? _IntDiasEnServicio;

        public int? IntDiasEnServicio { get => _IntDiasEnServicio; set => SetProperty(ref _IntDiasEnServicio, value); }

        string _StrUsuarioGenera;

        public string StrUsuarioGenera { get => _StrUsuarioGenera; set => SetProperty(ref _StrUsuarioGenera, value); }

        DateTime _DatFechaGenera;

        /// <summary>
        /// A non-nullable DateTime, so it reads DateTime.MinValue until it is set. The
        /// DatFechaDesde and DatFechaHasta range bounds below are nullable instead.
        /// </summary>
        public DateTime DatFechaGenera { get => _DatFechaGenera; set => SetProperty(ref _DatFechaGenera, value); }

        DateTime? _DatFechaDesde;

        public DateTime? DatFechaDesde { get => _DatFechaDesde; set => SetProperty(ref _DatFechaDesde, value); }

        DateTime? _DatFechaHasta;

        public DateTime? DatFechaHasta { get => _DatFechaHasta; set => SetProperty(ref _DatFechaHasta, value); }

        decimal? _NumIdTransaccionTransitorio;

        public decimal? NumIdTransaccionTransitorio { get => _NumIdTransaccionTransitorio; set => SetProperty(ref _NumIdTransaccionTransitorio, value); }

        string _StrIdDocumentoreferencia;

        public string StrIdDocumentoreferencia { get => _StrIdDocumentoreferencia; set => SetProperty(ref _StrIdDocumentoreferencia, value); }

        decimal? _NumIdProyectoCliente;

        public decimal? NumIdProyectoCliente { get => _NumIdProyectoCliente; set => SetProperty(ref _NumIdProyectoCliente, value); }

        decimal? _NumIdtransaccionreferencia;

        public decimal? NumIdtransaccionreferencia { get => _NumIdtransaccionreferencia; set => SetProperty(ref _NumIdtransaccionreferencia, value); }

        int? _IntIdUM;

        public int? IntIdUM { get => _IntIdUM; set => SetProperty(ref _IntIdUM, value); }

        int? _IntIdUM_Opc;

        public int? IntIdUM_Opc { get => _IntIdUM_Opc; set => SetProperty(ref _IntIdUM_Opc, value); }

        decimal? _NumCantidad_Opc;

        public decimal? NumCantidad_Opc { get => _NumCantidad_Opc; set => SetProperty(ref _NumCantidad_Opc, value); }

        decimal _NumValorMonedaTrans;

        public decimal NumValorMonedaTrans { get => _NumValorMonedaTrans; set => SetProperty(ref _NumValorMonedaTrans, value); }

        decimal _NumCostoUnitaro;

        /// <summary>
        /// NumCostoUnitaro and NumCostoTotal are both stored. This class does not keep
        /// NumCostoTotal equal to NumCostoUnitaro times NumCantidad.
        /// </summary>
        public decimal NumCostoUnitaro { get => _NumCostoUnitaro; set => SetProperty(ref _NumCostoUnitaro, value); }

        decimal _NumCostoTotal;

        public decimal NumCostoTotal { get => _NumCostoTotal; set => SetProperty(ref _NumCostoTotal, value); }

        int? _IntIdBodega;

        /// <summary>
        /// The warehouse id and the Merlin_INV_Bodegas navigation object are set independently.
        /// Assigning the id does not load the object.
        /// </summary>
        public int? IntIdBodega { get => _IntIdBodega; set => SetProperty(ref _IntIdBodega, value); }

        Merlin_INV_Bodegas _Merlin_INV_Bodegas_Para;

        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas_Para { get => _Merlin_INV_Bodegas_Para; set => SetProperty(ref _Merlin_INV_Bodegas_Para, value); }

        int? _IntIdMovimientoInv;

        public int? IntIdMovimientoInv { get => _IntIdMovimientoInv; set => SetProperty(ref _IntIdMovimientoInv, value); }

        Merlin_INV_Bodegas _Merlin_INV_Bodegas;

        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas { get => _Merlin_INV_Bodegas; set => SetProperty(ref _Merlin_INV_Bodegas, value); }

        string _StrLote;

        public string StrLote { get => _StrLote; set => SetProperty(ref _StrLote, value); }

        string _StrOrdenProduccion;

        public string StrOrdenProduccion { get => _StrOrdenProduccion; set => SetProperty(ref _StrOrdenProduccion, value); }

        decimal _NumValorDescuentoComercial;

        public decimal NumValorDescuentoComercial { get => _NumValorDescuentoComercial; set => SetProperty(ref _NumValorDescuentoComercial, value); }

        decimal _NumValReteProporcional;

        public decimal NumValReteProporcional { get => _NumValReteProporcional; set => SetProperty(ref _NumValReteProporcional, value); }

        decimal _NumValorDescuentosDeducciones;

        public decimal NumValorDescuentosDeducciones { get => _NumValorDescuentosDeducciones; set => SetProperty(ref _NumValorDescuentosDeducciones, value); }

        decimal? _NumIdTerceroVendedor;

        public decimal? NumIdTerceroVendedor { get => _NumIdTerceroVendedor; set => SetProperty(ref _NumIdTerceroVendedor, value); }

        int? _IntIdConceptoTransaccional;

        public int? IntIdConceptoTransaccional { get => _IntIdConceptoTransaccional; set => SetProperty(ref _IntIdConceptoTransaccional, value); }

        decimal _NumCantidadObsequio;

        public decimal NumCantidadObsequio { get => _NumCantidadObsequio; set => SetProperty(ref _NumCantidadObsequio, value); }

        int? _IntIdBodegaPara;

        /// <summary>
        /// Stored separately from Merlin_INV_Bodegas_Para. Changing this id leaves the navigation
        /// object as it was.
        /// </summary>
        public int? IntIdBodegaPara { get => _IntIdBodegaPara; set => SetProperty(ref _IntIdBodegaPara, value); }

        int? _IntIdCentroDeCostos;

        public int? IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty(ref _IntIdCentroDeCostos, value); }

        int? _IntIdCentroDeCostosPara;

        public int? IntIdCentroDeCostosPara { get => _IntIdCentroDeCostosPara; set => SetProperty(ref _IntIdCentroDeCostosPara, value); }

        int? _IntIdVehiculo;

        public int? IntIdVehiculo { get => _IntIdVehiculo; set => SetProperty(ref _IntIdVehiculo, value); }

        decimal? _NumCostoEstandar;

        public decimal? NumCostoEstandar { get => _NumCostoEstandar; set => SetProperty(ref _NumCostoEstandar, value); }

        decimal? _NumCostoUltimo;

        public decimal? NumCostoUltimo { get => _NumCostoUltimo; set => SetProperty(ref _NumCostoUltimo, value); }

        decimal? _NumValorFacturacion_2;

        public decimal? NumValorFacturacion_2 { get => _NumValorFacturacion_2; set => SetProperty(ref _NumValorFacturacion_2, value); }

        int? _IntCantidadEmbalaje;

        public int? IntCantidadEmbalaje { get => _IntCantidadEmbalaje; set => SetProperty(ref _IntCantidadEmbalaje, value); }

        decimal? _NumPorcentajeDescuento;

        /// <summary>
        /// Nullable, so "no percentage" (null) stays distinct from 0.
        /// </summary>
        public decimal? NumPorcentajeDescuento { get => _NumPorcentajeDescuento; set => SetProperty(ref _NumPorcentajeDescuento, value); }
        decimal? _NumCantidadPeriodosAlquiler;

        public decimal? NumCantidadPeriodosAlquiler { get => _NumCantidadPeriodosAlquiler; set => SetProperty(ref _NumCantidadPeriodosAlquiler, value); }
        decimal? _NumValorFacturacionDigitado;

        public decimal? NumValorFacturacionDigitado { get => _NumValorFacturacionDigitado; set => SetProperty(ref _NumValorFacturacionDigitado, value); }

        decimal? _NumValorFacturacionEsperado;

        public decimal? NumValorFacturacionEsperado { get => _NumValorFacturacionEsperado; set => SetProperty(ref _NumValorFacturacionEsperado, value); }

        decimal? _NumCantidadProgramadaOP;

        public decimal? NumCantidadProgramadaOP { get => _NumCantidadProgramadaOP; set => SetProperty(ref _NumCantidadProgramadaOP, value); }

        string _StrListaCiclos;

        public string StrListaCiclos { get => _StrListaCiclos; set => SetProperty(ref _StrListaCiclos, value); }

        string _StrIdArchivo_PlantillaXml;

        public string StrIdArchivo_PlantillaXml { get => _StrIdArchivo_PlantillaXml; set => SetProperty(ref _StrIdArchivo_PlantillaXml, value); }

        decimal _Aiu_A;

        public decimal Aiu_A { get => _Aiu_A; set => SetProperty(ref _Aiu_A, value); }

        decimal _Aiu_I;

        public decimal Aiu_I { get => _Aiu_I; set => SetProperty(ref _Aiu_I, value); }

        decimal _Aiu_U;

        public decimal Aiu_U { get => _Aiu_U; set => SetProperty(ref _Aiu_U, value); }

        int? _IdCostoGasto;

        public int? IdCostoGasto { get => _IdCostoGasto; set => SetProperty(ref _IdCostoGasto, value); }

        EvvaRex_ContabilidadTipoCostoGasto _EvvaRex_ContabilidadTipoCostoGasto;

        [Ignore]
        public virtual EvvaRex_ContabilidadTipoCostoGasto EvvaRex_ContabilidadTipoCostoGasto { get => _EvvaRex_ContabilidadTipoCostoGasto; set => SetProperty(ref _EvvaRex_ContabilidadTipoCostoGasto, value); }

        string _DetalleAdicional;

        public string DetalleAdicional { get => _DetalleAdicional; set => SetProperty(ref _DetalleAdicional, value); }

        string _PO;

        public string PO { get => _PO; set => SetProperty(ref _PO, value); }

        string _SP;

        public string SP { get => _SP; set => SetProperty(ref _SP, value); }

        string _OrdenCliente;

        public string OrdenCliente { get => _OrdenCliente; set => SetProperty(ref _OrdenCliente, value); }

        decimal? _NumIdConceptoEmpaque;

        public decimal? NumIdConceptoEmpaque { get => _NumIdConceptoEmpaque; set => SetProperty(ref _NumIdConceptoEmpaque, value); }

        decimal _NumCantidadEmpaques;

        public decimal NumCantidadEmpaques { get => _NumCantidadEmpaques; set => SetProperty(ref _NumCantidadEmpaques, value); }

        decimal _NumCantidadPorEmpaque;

        public decimal NumCantidadPorEmpaque { get => _NumCantidadPorEmpaque; set => SetProperty(ref _NumCantidadPorEmpaque, value); }

        Merlin_Movimientos_Novedades_Empaques _Merlin_Movimientos_Novedades_Empaques;

        [Ignore]
        public virtual Merlin_Movimientos_Novedades_Empaques Merlin_Movimientos_Novedades_Empaques { get => _Merlin_Movimientos_Novedades_Empaques; set => SetProperty(ref _Merlin_Movimientos_Novedades_Empaques, value); }

        int? _GrupoEmpaque;

        public int? GrupoEmpaque { get => _GrupoEmpaque; set => SetProperty(ref _GrupoEmpaque, value); }

        decimal? _NumIdEmpaque;

        public decimal? NumIdEmpaque { get => _NumIdEmpaque; set => SetProperty(ref _NumIdEmpaque, value); }

        decimal? _NumIdTercero;

        public decimal? NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }

        string _IdProduccion;

        public string IdProduccion { get => _IdProduccion; set => SetProperty(ref _IdProduccion, value); }

        int? _FirstCustBoxId;

        public int? FirstCustBoxId { get => _FirstCustBoxId; set => SetProperty(ref _FirstCustBoxId, value); }
        decimal? _NumCantidadDigitada;

        public decimal? NumCantidadDigitada { get => _NumCantidadDigitada; set => SetProperty(ref _NumCantidadDigitada, value); }

        decimal? _NumCantidadRechazada;

        public decimal? NumCantidadRechazada { get => _NumCantidadRechazada; set => SetProperty(ref _NumCantidadRechazada, value); }

        string _DocumentoReferencia;

        public string DocumentoReferencia { get => _DocumentoReferencia; set => SetProperty(ref _DocumentoReferencia, value); }

        bool _RegistroConfirmado;

        public bool RegistroConfirmado { get => _RegistroConfirmado; set => SetProperty(ref _RegistroConfirmado, value); }

        decimal? _ESP_CicloPagado;

        public decimal? ESP_CicloPagado { get => _ESP_CicloPagado; set => SetProperty(ref _ESP_CicloPagado, value); }

        int _Version;

        /// <summary>
        /// A plain SetProperty-backed number. Nothing in this class increments it.
        /// </summary>
        public int Version { get => _Version; set => SetProperty(ref _Version, value); }

        string _IdProduccionComanda;

        public string IdProduccionComanda { get => _IdProduccionComanda; set => SetProperty(ref _IdProduccionComanda, value); }

        string _StrIdDocumentoPresupuesto;

        public string StrIdDocumentoPresupuesto { get => _StrIdDocumentoPresupuesto; set => SetProperty(ref _StrIdDocumentoPresupuesto, value); }

        decimal? _IdDoc;

        public decimal? IdDoc { get => _IdDoc; set => SetProperty(ref _IdDoc, value); }

        bool _BitGenerarOPAlvender;

        public bool BitGenerarOPAlvender { get => _BitGenerarOPAlvender; set => SetProperty(ref _BitGenerarOPAlvender, value); }

        Merlin_vehiculos_MaestroVehiculos _Merlin_vehiculos_MaestroVehiculos;

        [Ignore]
        public virtual Merlin_vehiculos_MaestroVehiculos Merlin_vehiculos_MaestroVehiculos { get => _Merlin_vehiculos_MaestroVehiculos; set => SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value); }

        decimal? _GramaMovimientoId;

        public decimal? GramaMovimientoId { get => _GramaMovimientoId; set => SetProperty(ref _GramaMovimientoId, value); }

        short? _IntIdEstadoItem;

        public short? IntIdEstadoItem { get => _IntIdEstadoItem; set => SetProperty(ref _IntIdEstadoItem, value); }

        int? _IntIdTiempo;

        public int? IntIdTiempo { get => _IntIdTiempo; set => SetProperty(ref _IntIdTiempo, value); }

        short _IntStatus;

        public short IntStatus { get => _IntStatus; set => SetProperty(ref _IntStatus, value); }

        decimal _NumCantidadDespachada;

        public decimal NumCantidadDespachada { get => _NumCantidadDespachada; set => SetProperty(ref _NumCantidadDespachada, value); }

        decimal _NumCantidadPerdidasRupturas;

        public decimal NumCantidadPerdidasRupturas { get => _NumCantidadPerdidasRupturas; set => SetProperty(ref _NumCantidadPerdidasRupturas, value); }

        decimal? _NumIdDiagnostico;

        public decimal? NumIdDiagnostico { get => _NumIdDiagnostico; set => SetProperty(ref _NumIdDiagnostico, value); }

        Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;

        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get => _Merlin_INV_TipoMovimiento; set => SetProperty(ref _Merlin_INV_TipoMovimiento, value); }

        decimal? _NumIdtransaccionParent;

        public decimal? NumIdtransaccionParent { get => _NumIdtransaccionParent; set => SetProperty(ref _NumIdtransaccionParent, value); }

        string _StrIdDocumentoCausacion;

        public string StrIdDocumentoCausacion { get => _StrIdDocumentoCausacion; set => SetProperty(ref _StrIdDocumentoCausacion, value); }

        decimal _IntObsequio;

        /// <summary>
        /// Holds a decimal, whatever its prefix suggests, so fractional values are accepted.
        /// </summary>
        public decimal IntObsequio { get => _IntObsequio; set => SetProperty(ref _IntObsequio, value); }

        decimal? _ValorImpuestoDescontado;

        public decimal? ValorImpuestoDescontado { get => _ValorImpuestoDescontado; set => SetProperty(ref _ValorImpuestoDescontado, value); }
        Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;

        [Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get => _Merlin_ParametrosEmpresa_CentrosDeCosto; set => SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }

        decimal? _CantidadEnPromo;

        public decimal? CantidadEnPromo { get => _CantidadEnPromo; set => SetProperty(ref _CantidadEnPromo, value); }

        string _InfoPromo;

        public string InfoPromo { get => _InfoPromo; set => SetProperty(ref _InfoPromo, value); }
        bool _Importado;

        public bool Importado { get => _Importado; set => SetProperty(ref _Importado, value); }

        decimal? _NumBaseDescuentoComercial;

        public decimal? NumBaseDescuentoComercial { get => _NumBaseDescuentoComercial; set => SetProperty(ref _NumBaseDescuentoComercial, value); }
        Merlin_ListaPreciosdetalle _Merlin_ListaPreciosdetalle;

        [Ignore]
        public virtual Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle { get => _Merlin_ListaPreciosdetalle; set => SetProperty(ref _Merlin_ListaPreciosdetalle, value); }

        Merlin_ListasPrecios _Merlin_ListasPrecios;

        [Ignore]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios { get => _Merlin_ListasPrecios; set => SetProperty(ref _Merlin_ListasPrecios, value); }

        Merlin_Contratos _Merlin_Contratos;

        /// <summary>
        /// The [SQLite.Ignore] attribute leaves this navigation object out of the sqlite-net table
        /// mapping, so it is never stored as a column.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }

        /// <summary>
        /// A second Merlin_Contratos reference with its own field. It is independent of the
        /// Merlin_Contratos property above.
        /// </summary>
        Merlin_Contratos _Merlin_Tercero_Detalle;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Tercero_Detalle { get => _Merlin_Tercero_Detalle; set => SetProperty(ref _Merlin_Tercero_Detalle, value); }

        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

        /// <summary>
        /// A second billing-concept reference with its own field. Setting it does not affect
        /// Merlin_ConceptosFacturacion.
        /// </summary>
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;

        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1 { get => _Merlin_ConceptosFacturacion1; set => SetProperty(ref _Merlin_ConceptosFacturacion1, value); }


        #region IDETALLEMOVIMIENTO
        /// <summary>
        /// An auto-property, so it starts at the enum member whose value is 0.
        /// </summary>
        public EvvaRex.Modelos.Shared.Enums.ModoDescuento ModoDescuento { get; set; }
        #endregion

        public string TestsInfo { get; set; }

        ObservableCollection<Merlin_AF_ActivosFijos> _Merlin_AF_ActivosFijos;

        [Ignore]
        public virtual ObservableCollection<Merlin_AF_ActivosFijos> Merlin_AF_ActivosFijos { get => _Merlin_AF_ActivosFijos; set => SetProperty(ref _Merlin_AF_ActivosFijos, value); }
        Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;

        /// <summary>
        /// The [SQLite.Ignore] attribute keeps this unit-of-measure object out of the sqlite-net
        /// mapping. Only the nullable IntIdUM and IntIdUM_Opc ids are plain stored values.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get => _Merlin_UnidadesDeMedida; set => SetProperty(ref _Merlin_UnidadesDeMedida, value); }

        /// <summary>
        /// A second unit-of-measure reference, held separately from Merlin_UnidadesDeMedida.
        /// </summary>
        Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida1;
        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida1 { get => _Merlin_UnidadesDeMedida1; set => SetProperty(ref _Merlin_UnidadesDeMedida1, value); }

        Merlin_ServiciosEfectuados _Merlin_ServiciosEfectuados;

        [SQLite.Ignore]
        public virtual Merlin_ServiciosEfectuados Merlin_ServiciosEfectuados { get => _Merlin_ServiciosEfectuados; set => SetProperty(ref _Merlin_ServiciosEfectuados, value); }

        ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes { get => _Merlin_Movimientos_Kit_Componentes; set => SetProperty(ref _Merlin_Movimientos_Kit_Componentes, value); }

        Merlin_MediosPago _Merlin_MediosPago;

        [Ignore]
        public virtual Merlin_MediosPago Merlin_MediosPago { get => _Merlin_MediosPago; set => SetProperty(ref _Merlin_MediosPago, value); }

        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }

        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_EncDocCruce;

        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_EncDocCruce { get => _Merlin_MovimientoDocumentosFacturacion_EncDocCruce; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_EncDocCruce, value); }
        ObservableCollection<Merlin_Movimientos_CentrosDeCosto> _Merlin_Movimientos_CentrosDeCosto;

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_CentrosDeCosto> Merlin_Movimientos_CentrosDeCosto { get => _Merlin_Movimientos_CentrosDeCosto; set => SetProperty(ref _Merlin_Movimientos_CentrosDeCosto, value); }
        Merlin_Movimientos_Comisiones _Merlin_Movimientos_Comisiones;

        [Ignore]
        public virtual Merlin_Movimientos_Comisiones Merlin_Movimientos_Comisiones { get => _Merlin_Movimientos_Comisiones; set => SetProperty(ref _Merlin_Movimientos_Comisiones, value); }

        ObservableCollection<Merlin_Movimientos_Impuestos> _Merlin_Movimientos_Impuestos;

        /// <summary>
        /// The backing list for Impuestos when TableType is null or
        /// typeof(Merlin_Movimientos_Impuestos), and the only list NewImpuesto and RemoveImpuesto
        /// touch.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get => _Merlin_Movimientos_Impuestos; set => SetProperty(ref _Merlin_Movimientos_Impuestos, value); }

        /// <summary>
        /// An expression-bodied property that always returns null. It never reflects the
        /// Merlin_Movimientos_Produccion collection.
        /// </summary>
        public Merlin_Movimientos_Produccion DatosProduccion => null;

        /// <summary>
        /// Only these four navigation collections start out empty.
        /// Merlin_Movimientos_Novedades_Impuestos, Merlin_Movimientos_Pedidos_Impuestos,
        /// Merlin_Movimientos_Produccion, Merlin_Movimientos_Seriales,
        /// Merlin_Movimientos_Pedidos_DetalleReserva and EvvaRex_inv_MovimientoLote stay null
        /// until assigned. Code reading them must check for null.
        /// </summary>
        public Merlin_Movimientos()
        {
            Merlin_Movimientos_CentrosDeCosto = new ObservableCollection<Merlin_Movimientos_CentrosDeCosto>();
            // Starting with an empty tax list means that on a new line with null TableType,
            // Impuestos returns an empty list and TotalImpuestos sums to 0 instead of throwing.
            Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>();
            Merlin_Movimientos_Kit_Componentes = new ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            Merlin_AF_ActivosFijos = new ObservableCollection<Merlin_AF_ActivosFijos>();
        }

        #endregion

        /// <summary>
        /// These four credit and debit defaults are set by initializers, so they hold these values
        /// on every new instance until they are reassigned.
        /// </summary>
        public TipoCreditoDebito AnticiposDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito AnticiposDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        public TipoCreditoDebito IngresosDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito EgresosDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        public decimal NumCostoUltimaCompra { get; set; }
        public decimal NumCostoPromedio { get; set; }
        /// <summary>
        /// NumId, NumIdTransaccion and NumIdTransaccionSistema are three separate stored values.
        /// NewImpuesto copies only NumIdTransaccion.
        /// </summary>
        public decimal NumId { get; set; }
        public decimal NumIdTransaccionSistema { get; set; }
        /// <summary>
        /// Nullable, so an unset rate (null) stays distinct from 0.
        /// </summary>
        public decimal? NumPorcentajeImpoconsumo { get; set; }
        public decimal NumPrueba1 { get; set; }
        public decimal NumPrueba2 { get; set; }
        public string StrValornocontable { get; set; }

        // Line amounts of the electronic invoice (document currency) and their printed texts; in memory only.
        [Ignore] public decimal NumValorIva { get; set; }
        /// <summary>
        /// Like NumValorIva, a plain in-memory value. Nothing in this class derives it from the tax
        /// rows.
        /// </summary>
        [Ignore] public decimal NumValorImpuestoConsumo { get; set; }
        [Ignore] public decimal NumValorDescuentoItem { get; set; }
        [Ignore] public decimal NumPrecioConsumidorFinal { get; set; }
        /// <summary>Sum of the line's tax rates (0.19 for 19 %).</summary>
        [Ignore] public decimal TotalImpuestos => Impuestos.Sum(x => x.NumTasa / 100m);
        /// <summary>
        /// Starts as an empty list, not null. It is separate from Impuestos and is left out of
        /// TotalImpuestos.
        /// </summary>
        [Ignore] public List<IImpuestos> Descuentos { get; set; } = new List<IImpuestos>();
        /// <summary>
        /// Starts as an empty string, so it is non-null until a caller assigns null. The other
        /// printed-text properties below start the same way.
        /// </summary>
        [Ignore] public string NumValorUnitarioPalabras { get; set; } = string.Empty;
        [Ignore] public string NumValorIvaPalabras { get; set; } = string.Empty;
        [Ignore] public string NumValorImpuestoConsumoPalabras { get; set; } = string.Empty;
        [Ignore] public string NumSubTotalPalabras { get; set; } = string.Empty;
        [Ignore] public string NumPrecioConsumidorFinalPalabras { get; set; } = string.Empty;

        /// <summary>
        /// Columns the electronic invoice's period lookup (FaceFuncsGen.GetPeriodType) joins and
        /// filters on, and the balance it reads from the inventory movement. Read only; not written back.
        /// </summary>
        [SQLite.Ignore] public decimal? NumIdMovInventario { get; set; }
        /// <summary>
        /// A nullable [SQLite.Ignore] value that reads null until it is filled.
        /// </summary>
        [SQLite.Ignore] public decimal? NumIdItem { get; set; }
        [SQLite.Ignore] public decimal? NumIdMovimiento { get; set; }
        [SQLite.Ignore] public decimal? NumIdMovDocumentoAfectado { get; set; }
        /// <summary>
        /// Nullable like the other lookup values above, so a missing balance reads as null rather
        /// than 0.
        /// </summary>
        [SQLite.Ignore] public decimal? NumIdSaldo { get; set; }
    }
}
