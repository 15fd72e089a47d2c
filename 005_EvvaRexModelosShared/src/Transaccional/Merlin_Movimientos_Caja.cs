/*
 * Models one cash-box movement line as a bindable entity that also acts as an accounting movement
 * and a validatable item. Most scalar fields live in private backing fields and are written
 * through BaseModel.SetProperty, while the accounting-side members are plain auto-properties.
 * Company, module and contract are not stored here at all: they are read through the linked
 * invoicing-document header, so that header must be assigned before those three are read.
 * Navigation objects marked [Ignore] are left out of the SQLite mapping, and the
 * accounting-inconsistency state is built lazily on first read.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Caja : BaseModel, IMovimientoContable, IValidable
    {
        public string StrCuenta { get; set; }

        public int? IntIdCentroDeCostos { get; set; }

        public int IntIdComprobante { get; set; }
        /// <summary>
        /// The getter dereferences Merlin_MovimientoDocumentosFacturacion_Enc, so reading this
        /// while that header is null throws NullReferenceException. The setter evaluates a constant
        /// and discards the value, so any assignment, from a mapper or deserializer for example,
        /// leaves the result unchanged.
        /// </summary>
        public int IntIdEmpresa
        {
            get => Merlin_MovimientoDocumentosFacturacion_Enc.IntIdEmpresa;
            set => _ = 1 + 1;
        }

        /// <summary>
        /// Same pattern as IntIdEmpresa: the module is read from the header, and an assigned value
        /// is dropped.
        /// </summary>
        public int IntIdModulo
        {
            get => Merlin_MovimientoDocumentosFacturacion_Enc.IntIdModulo;
            set => _ = 1 + 1;
        }
        /// <summary>
        /// Same pattern again: the contract id comes from the header, and a value written here is
        /// lost.
        /// </summary>
        public decimal NumIdContrato
        {
            get => Merlin_MovimientoDocumentosFacturacion_Enc.NumIdContrato;
            set => _ = 1 + 1;
        }

        public decimal NumIdLote { get; set; }

        public decimal? NumPorcentajeImpuesto { get; set; }

        public decimal NumValorBase { get; set; }

        /// <summary>
        /// This and the other accounting auto-properties above and below do not go through
        /// SetProperty, unlike the backed properties further down.
        /// </summary>
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }

        public virtual ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_EncDocCruce { get; set; }

        public int IntPlazo { get; set; }

        public string StrIdCrDb { get; set; }

        public string StrIdDocContable { get; set; }

        public string StrIdDocumentoCruce { get; set; }

        public string StrNit { get; set; }

        public string StrTipoDetalleTotal { get; set; }

        public decimal NumValorContable { get; set; }

        /// <summary>
        /// Always reports 0. The setter keeps nothing, so after setting it to 2, reading it back
        /// still yields 0.
        /// </summary>
        public int IntTipoRegistro
        {
            get => 0;
            set => _ = value;
        }

        public decimal NumCostoTotal { get; set; }

        public string StrIdDocContableCruce { get; set; }

        public decimal NumValorFacturacion { get; set; }

        public decimal NumCantidad { get; set; }

        public int? IdCostoGasto { get; set; }

        public string StrObservacionConcepto { get; set; }

        public decimal? NumIdtransaccionreferencia { get; set; }

        public string StrIdDocumentoreferencia { get; set; }

        public MovimientosContablesEspeciales TipoMovEspecial { get; set; }

        /// <summary>
        /// Alias with no storage of its own: both names read and write _NumValorMonedaTransaccion.
        /// Setting NumValorMonedaTrans to 150 makes NumValorMonedaTransaccion return 150, and the
        /// write passes through that property's SetProperty call.
        /// </summary>
        public decimal NumValorMonedaTrans
        {
            get => NumValorMonedaTransaccion;
            set => NumValorMonedaTransaccion = value;
        }
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get; set; }
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas_Para { get; set; }
        public virtual Merlin_Contratos Merlin_Tercero_Detalle { get; set; }
        public Merlin_ParametrosEmpresa_CentrosDeCosto CentroDeCostos { get; set; }
        EstadoProceso _InconsistenciasContables;
        /// <summary>
        /// Built on first read with this movement passed to the constructor. Because of ??=,
        /// assigning null does not stick: the next read creates a fresh EstadoProceso.
        /// </summary>
        public EstadoProceso InconsistenciasContables { get => _InconsistenciasContables ??= new(this); set => _InconsistenciasContables = value; }
        DetalleMovimientoCajaAuxiliar _Auxiliar;
        public DetalleMovimientoCajaAuxiliar Auxiliar
        {
            get => _Auxiliar;
            set => SetProperty(ref _Auxiliar, value);
        }
        /// <summary>
        /// Always returns null, the default for a reference type. There is no setter, so it cannot
        /// be filled in on this class.
        /// </summary>
        public Merlin_Movimientos_Produccion DatosProduccion => default;

        /// <summary>
        /// Backing fields for the properties below. Each property writes its field only through
        /// SetProperty.
        /// </summary>
        decimal _NumIdTransaccion;
        string _StrIdDocumento;
        int _IntIdmedioPago;
        string _StrIdMedioPago;
        DateTime? _DatFechaConsignar;
        decimal _NumValor;
        string _StrUsuaRiocrea;
        DateTime _DatFechaCrea;
        string _StrUsuarioModifica;
        DateTime? _DatFechaModifica;
        string _StrDetalle;
        string _StrIdCr_Db;
        int _IntIdCaja;
        string _StrUsuario;
        decimal? _NumIdCorteX;
        int _IntIdConceptoTransaccional;
        bool _BitDestino;
        decimal _NumValorMonedaTransaccion;
        Merlin_MediosPago _Merlin_MediosPago;
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        Merlin_Movimientos_Caja_CteX_Enc _Merlin_Movimientos_Caja_CteX_Enc;
        Merlin_cajas _Merlin_cajas;

        public decimal NumIdTransaccion
        {
            get => _NumIdTransaccion;
            set => SetProperty(ref _NumIdTransaccion, value);
        }
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }
        public int IntIdmedioPago
        {
            get => _IntIdmedioPago;
            set => SetProperty(ref _IntIdmedioPago, value);
        }
        public string StrIdMedioPago
        {
            get => _StrIdMedioPago;
            set => SetProperty(ref _StrIdMedioPago, value);
        }
        public DateTime? DatFechaConsignar
        {
            get => _DatFechaConsignar;
            set => SetProperty(ref _DatFechaConsignar, value);
        }
        public decimal NumValor
        {
            get => _NumValor;
            set => SetProperty(ref _NumValor, value);
        }
        public string StrUsuaRiocrea
        {
            get => _StrUsuaRiocrea;
            set => SetProperty(ref _StrUsuaRiocrea, value);
        }
        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }
        public string StrUsuarioModifica
        {
            get => _StrUsuarioModifica;
            set => SetProperty(ref _StrUsuarioModifica, value);
        }
        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }
        public string StrDetalle
        {
            get => _StrDetalle;
            set => SetProperty(ref _StrDetalle, value);
        }
        /// <summary>
        /// Separate from the StrIdCrDb auto-property declared earlier. Setting one does not change
        /// the other, so code that reads both must fill both.
        /// </summary>
        public string StrIdCr_Db
        {
            get => _StrIdCr_Db;
            set => SetProperty(ref _StrIdCr_Db, value);
        }
        public int IntIdCaja
        {
            get => _IntIdCaja;
            set => SetProperty(ref _IntIdCaja, value);
        }
        public string StrUsuario
        {
            get => _StrUsuario;
            set => SetProperty(ref _StrUsuario, value);
        }
        /// <summary>
        /// Nullable, unlike IntIdCaja: null means no NumIdCorteX is linked, whereas IntIdCaja reads
        /// 0 until it is set.
        /// </summary>
        public decimal? NumIdCorteX
        {
            get => _NumIdCorteX;
            set => SetProperty(ref _NumIdCorteX, value);
        }
        public int IntIdConceptoTransaccional
        {
            get => _IntIdConceptoTransaccional;
            set => SetProperty(ref _IntIdConceptoTransaccional, value);
        }
        public bool BitDestino
        {
            get => _BitDestino;
            set => SetProperty(ref _BitDestino, value);
        }
        public decimal NumValorMonedaTransaccion
        {
            get => _NumValorMonedaTransaccion;
            set => SetProperty(ref _NumValorMonedaTransaccion, value);
        }
        /// <summary>
        /// From here on the navigation objects carry [Ignore], so SQLite does not map them to
        /// columns. Only the id fields above are stored, and these objects must be loaded and
        /// assigned separately.
        /// </summary>
        [Ignore]
        public virtual Merlin_MediosPago Merlin_MediosPago
        {
            get => _Merlin_MediosPago;
            set => SetProperty(ref _Merlin_MediosPago, value);
        }
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }
        [Ignore]
        public virtual Merlin_Movimientos_Caja_CteX_Enc Merlin_Movimientos_Caja_CteX_Enc
        {
            get => _Merlin_Movimientos_Caja_CteX_Enc;
            set => SetProperty(ref _Merlin_Movimientos_Caja_CteX_Enc, value);
        }
        [Ignore]
        public virtual Merlin_cajas Merlin_cajas
        {
            get => _Merlin_cajas;
            set => SetProperty(ref _Merlin_cajas, value);
        }
    }
}
