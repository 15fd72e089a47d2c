/*
 * Holds one detail row tied to a lot record: numeric keys, account and document texts, decimal
 * amounts, and references to related records. Most scalar properties route their setters through
 * BaseModel.SetProperty, while NumIdTransaccion and a later block of properties are plain
 * auto-properties that skip it. Three reference properties carry sqlite-net's [Ignore], so the
 * table mapping neither reads nor writes them and they stay null after a query until code assigns
 * them. The row itself keeps only keys such as NumIdLote and IntIdCentroDeCostos, and no property
 * derives its value from another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_LotesContabilizados_Detalle : BaseModel, IMovimientoContable, IValidable
    {
        /// <summary>
        /// Auto-property: unlike most scalar fields below, assigning it does not go through
        /// SetProperty.
        /// </summary>
        public decimal NumIdTransaccion { get; set; }

        private decimal _NumId;
        public decimal NumId
        {
            get
            {
                return _NumId;
            }
            set
            {
                SetProperty(ref _NumId, value);
            }
        }


        /// <summary>
        /// Key of the parent lot. Neither this setter nor the Merlin_LotesContabilizados setter
        /// touches the other, so code that changes one must update the other itself to keep them
        /// matching.
        /// </summary>
        private decimal _NumIdLote;
        public decimal NumIdLote
        {
            get
            {
                return _NumIdLote;
            }
            set
            {
                SetProperty(ref _NumIdLote, value);
            }
        }


        private string _StrCuenta;
        public string StrCuenta
        {
            get
            {
                return _StrCuenta;
            }
            set
            {
                SetProperty(ref _StrCuenta, value);
            }
        }


        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get
            {
                return _StrIdDocumento;
            }
            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }


        private int _IntIdComprobante;
        public int IntIdComprobante
        {
            get
            {
                return _IntIdComprobante;
            }
            set
            {
                SetProperty(ref _IntIdComprobante, value);
            }
        }

        private string _StrTipoDetalleTotal;
        public string StrTipoDetalleTotal
        {
            get
            {
                return _StrTipoDetalleTotal;
            }
            set
            {
                SetProperty(ref _StrTipoDetalleTotal, value);
            }
        }


        private string _StrIdDocumentoCruce;
        public string StrIdDocumentoCruce
        {
            get
            {
                return _StrIdDocumentoCruce;
            }
            set
            {
                SetProperty(ref _StrIdDocumentoCruce, value);
            }
        }


        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get
            {
                return _NumIdContrato;
            }
            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }


        private string _StrNit;
        public string StrNit
        {
            get
            {
                return _StrNit;
            }
            set
            {
                SetProperty(ref _StrNit, value);
            }
        }


        /// <summary>
        /// Held apart from the auto-property StrIdCr_Db declared later; the two similar names are
        /// separate storage, so a value written to one is not seen through the other.
        /// </summary>
        private string _StrIdCrDb;
        public string StrIdCrDb
        {
            get
            {
                return _StrIdCrDb;
            }
            set
            {
                SetProperty(ref _StrIdCrDb, value);
            }
        }

        private decimal _NumValor;
        public decimal NumValor
        {
            get
            {
                return _NumValor;
            }
            set
            {
                SetProperty(ref _NumValor, value);
            }
        }

        private decimal _NumValorBase;
        public decimal NumValorBase
        {
            get
            {
                return _NumValorBase;
            }
            set
            {
                SetProperty(ref _NumValorBase, value);
            }
        }


        private int _IntPlazo;
        public int IntPlazo
        {
            get
            {
                return _IntPlazo;
            }
            set
            {
                SetProperty(ref _IntPlazo, value);
            }
        }

        private string _StrIdDocContable;
        public string StrIdDocContable
        {
            get
            {
                return _StrIdDocContable;
            }
            set
            {
                SetProperty(ref _StrIdDocContable, value);
            }
        }

        private string _StrIdDocContableCruce;
        public string StrIdDocContableCruce
        {
            get
            {
                return _StrIdDocContableCruce;
            }
            set
            {
                SetProperty(ref _StrIdDocContableCruce, value);
            }
        }


        private string _StrDetalle;
        public string StrDetalle
        {
            get
            {
                return _StrDetalle;
            }
            set
            {
                SetProperty(ref _StrDetalle, value);
            }
        }


        private int _IntIdModulo;
        public int IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }

        /// <summary>
        /// Nullable, so null (no id) stays distinct from 0. Nothing here ties it to the
        /// Merlin_ParametrosEmpresa_CentrosDeCosto or CentroDeCostos references; each is set on its
        /// own.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        public int? IntIdCentroDeCostos
        {
            get
            {
                return _IntIdCentroDeCostos;
            }
            set
            {
                SetProperty(ref _IntIdCentroDeCostos, value);
            }
        }


        private int _IntIdEmpresa;
        public int IntIdEmpresa
        {
            get
            {
                return _IntIdEmpresa;
            }
            set
            {
                SetProperty(ref _IntIdEmpresa, value);
            }
        }

        /// <summary>
        /// Auto-property, assigned without SetProperty, like the block of amounts and ids after
        /// StrIdCr_Db.
        /// </summary>
        public string StrObservacionConcepto { get; set; }


        #region Relaciones Fisicas


        /// <summary>
        /// Backing field for the parent lot reference; the property is [Ignore], so the table
        /// mapping keeps no column for it and NumIdLote is the only stored link to the lot in this
        /// class.
        /// </summary>
        private Merlin_LotesContabilizados _Merlin_LotesContabilizados;
        /// <summary>
        /// Campo virtual que permite hacer el join con la tabla Merlin_LotesContabilizados
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_LotesContabilizados Merlin_LotesContabilizados
        {
            get
            {
                return _Merlin_LotesContabilizados;
            }
            set
            {
                SetProperty(ref _Merlin_LotesContabilizados, value);
            }
        }

        public string StrIdCr_Db { get; set; }

        /// <summary>
        /// These amounts, like NumValor and NumValorBase, default to 0m; no code in this class
        /// derives any of them from the others, so the code that fills the row keeps them
        /// consistent.
        /// </summary>
        public decimal NumValorFacturacion { get; set; }
        public decimal NumValorContable { get; set; }

        /// <summary>
        /// Nullable: a missing percentage (null) stays distinguishable from a zero percentage.
        /// </summary>
        private decimal? _NumPorcentajeImpuesto;
        public decimal? NumPorcentajeImpuesto
        {
            get
            {
                return _NumPorcentajeImpuesto;
            }
            set
            {
                SetProperty(ref _NumPorcentajeImpuesto, value);
            }
        }

        /// <summary>
        /// Nullable id; among the numeric auto-properties that follow, only
        /// NumIdtransaccionreferencia is also nullable, and the rest default to 0.
        /// </summary>
        public int? IdCostoGasto { get; set; }
        public decimal NumCostoTotal { get; set; }
        public decimal NumCantidad { get; set; }
        public int IntTipoRegistro { get; set; }
        public decimal? NumIdtransaccionreferencia { get; set; }
        public string StrIdDocumentoreferencia { get; set; }
        public decimal NumValorMonedaTrans { get; set; }
        /// <summary>
        /// Campo virtual que permite hacer el join con la tabla Merlin_MovimientoDocumentosFacturacion_Enc
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get
            {
                return _Merlin_MovimientoDocumentosFacturacion_Enc;
            }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
            }
        }


        /// <summary>
        /// Campo virtual que permite hacer el join con la tabla Merlin_MovimientoDocumentosFacturacion_Enc
        /// </summary>
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_EncDocCruce
        {
            // Second reference of the same type as Merlin_MovimientoDocumentosFacturacion_Enc,
            // held as a plain auto-property; the two are independent, and setting one leaves the
            // other unchanged.
            get; set;
        }


        /// <summary>
        /// Campo virtual que permite hacer el join con la tabla Merlin_ParametrosEmpresa_CentrosDeCosto
        /// </summary>
        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        /// <summary>
        /// Separate from CentroDeCostos below, which has the same type but is an auto-property;
        /// code that fills one does not fill the other.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto
        {
            get
            {
                return _Merlin_ParametrosEmpresa_CentrosDeCosto;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value);
            }
        }


        public virtual Merlin_cajas Merlin_cajas { get; set; }

        /// <summary>
        /// No initial value is given in this class, so the collection is null until assigned; check
        /// for null before adding entries.
        /// </summary>
        public virtual ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }

        #endregion

        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get; set; }

        public MovimientosContablesEspeciales TipoMovEspecial { get; set; }

        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }

        /// <summary>
        /// Same type as Merlin_INV_Bodegas but stored separately, so the two can point at different
        /// warehouses.
        /// </summary>
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas_Para { get; set; }

        public virtual Merlin_Contratos Merlin_Tercero_Detalle { get; set; }

        public Merlin_ParametrosEmpresa_CentrosDeCosto CentroDeCostos { get; set; }

        /// <summary>
        /// Read-only and always null: with no setter, callers must handle null and cannot supply
        /// production data through this type.
        /// </summary>
        public Merlin_Movimientos_Produccion DatosProduccion => null;

        /// <summary>
        /// Nothing in this class sets it, so its value is whatever outside code assigns.
        /// </summary>
        public EstadoProceso InconsistenciasContables { get; set; }
    }
}
