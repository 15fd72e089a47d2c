/*
 * Holds the values of one order line as flat data: document, concept and third-party ids,
 * quantities, packaging, prices, costs, discounts, status codes and references to other
 * transactions. Each column-backed property stores into its own private field through the base
 * class's SetProperty, and the class holds no logic that links one value to another. Three
 * auto-properties at the top bypass SetProperty. VersionImpresion is excluded from the SQLite
 * table by its attribute.
 */
#pragma warning disable 1591

namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.ObjectModel;
	using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	using Newtonsoft.Json;
    using SQLite;
    using EvvaRex.Modelos.Shared.Base;

    /// <summary>
    /// Derives from BaseModel, which supplies the SetProperty that every full property below calls.
    /// </summary>
    public class Merlin_Movimientos_Pedidos_EliminadosModificados : BaseModel
    {
        /// <summary>
        /// Non-nullable fields start at 0, false or null (strings) and cannot record an absent
        /// value. The Nullable fields further down start as null, so callers can tell "not set"
        /// apart from an explicit zero.
        /// </summary>
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        private decimal _NumIdTercero;
        private int _IntIdLista;
        private decimal _NumIdConceptoEmpaque;
        private decimal _NumCantidadEmpaques;
        private decimal _NumIdPrecio;
        private decimal _NumValorFacturacion;
        private decimal _NumCantidadPorEmpaque;
        private decimal _NumCantidad;
        private int _IntIdUm;
        private decimal _NumIdTransaccion;
        private string _StrObservacionConcepto;
        private decimal _NumValor;
        private Nullable<short> _IntIdEstadoItem;
        /// <summary>
        /// _IntObsequio is declared decimal and _NumporcentajeDescuento is declared short. The
        /// short holds only whole numbers from -32768 to 32767, so a decimal such as 12.5 must be
        /// cast, which drops the fraction and stores 12.
        /// </summary>
        private decimal _IntObsequio;
        private short _NumporcentajeDescuento;
        /// <summary>
        /// _IntStatus (short), _IntIdEstadoItem (nullable short, above) and _IntEstado (nullable
        /// int, below) are three separate values. Nothing in this class keeps them consistent.
        /// </summary>
        private short _IntStatus;
        private Nullable<decimal> _NumCostoUnitaro;
        private Nullable<decimal> _NumCostoTotal;
        private Nullable<decimal> _NumIdDiagnostico;
        private Nullable<decimal> _NumValorDescuentoComercial;
        private Nullable<decimal> _NumValorMonedaTrans;
        private Nullable<decimal> _NumCantidadPeriodosAlquiler;
        private string _StrIdDocumentoCausacion;
        private decimal _NumCantidadDespachada;
        private decimal _NumCantidadPerdidasRupturas;
        private bool _BitGenerarOPAlvender;
        private Nullable<decimal> _NumIdtransaccionParent;
        private Nullable<int> _IntIdBodega;
        private Nullable<int> _IntIdTiempo;
        private Nullable<decimal> _NumValorFacturacionDigitado;
        private Nullable<int> _IntEstado;
        private int _Version;
        private decimal _NumCantidadObsequio;
        private Nullable<decimal> _NumIdtransaccionreferencia;

        /// <summary>
        /// These three are plain auto-properties with no backing field and no SetProperty call. The
        /// collection is never created here, so it is null until assigned.
        /// </summary>
        public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }
        public ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos { get; set; }
        /// <summary>
        /// SubTotal is stored exactly as given. Nothing here derives it from NumCantidad, NumValor,
        /// the discount fields or the tax lines, so a caller that changes those must set it again.
        /// </summary>
        public decimal SubTotal { get; set; }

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
        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }

            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }
        public decimal NumIdTercero
        {
            get
            {
                return _NumIdTercero;
            }

            set
            {
                SetProperty(ref _NumIdTercero, value);
            }
        }
        public int IntIdLista
        {
            get
            {
                return _IntIdLista;
            }

            set
            {
                SetProperty(ref _IntIdLista, value);
            }
        }
        public decimal NumIdConceptoEmpaque
        {
            get
            {
                return _NumIdConceptoEmpaque;
            }

            set
            {
                SetProperty(ref _NumIdConceptoEmpaque, value);
            }
        }
        /// <summary>
        /// NumCantidadEmpaques, NumCantidadPorEmpaque and NumCantidad are stored independently. No
        /// setter recomputes one from the others, so changing NumCantidadEmpaques leaves
        /// NumCantidad untouched.
        /// </summary>
        public decimal NumCantidadEmpaques
        {
            get
            {
                return _NumCantidadEmpaques;
            }

            set
            {
                SetProperty(ref _NumCantidadEmpaques, value);
            }
        }
        public decimal NumIdPrecio
        {
            get
            {
                return _NumIdPrecio;
            }

            set
            {
                SetProperty(ref _NumIdPrecio, value);
            }
        }
        /// <summary>
        /// A required decimal that defaults to 0. NumValorFacturacionDigitado further down is
        /// nullable, and the two are not linked in this class.
        /// </summary>
        public decimal NumValorFacturacion
        {
            get
            {
                return _NumValorFacturacion;
            }

            set
            {
                SetProperty(ref _NumValorFacturacion, value);
            }
        }
        public decimal NumCantidadPorEmpaque
        {
            get
            {
                return _NumCantidadPorEmpaque;
            }

            set
            {
                SetProperty(ref _NumCantidadPorEmpaque, value);
            }
        }
        public decimal NumCantidad
        {
            get
            {
                return _NumCantidad;
            }

            set
            {
                SetProperty(ref _NumCantidad, value);
            }
        }
        public int IntIdUm
        {
            get
            {
                return _IntIdUm;
            }

            set
            {
                SetProperty(ref _IntIdUm, value);
            }
        }
        public decimal NumIdTransaccion
        {
            get
            {
                return _NumIdTransaccion;
            }

            set
            {
                SetProperty(ref _NumIdTransaccion, value);
            }
        }
        /// <summary>
        /// Free text that may be null or empty; no length limit is enforced here.
        /// </summary>
        public string StrObservacionConcepto
        {
            get
            {
                return _StrObservacionConcepto;
            }

            set
            {
                SetProperty(ref _StrObservacionConcepto, value);
            }
        }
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
        public Nullable<short> IntIdEstadoItem
        {
            get
            {
                return _IntIdEstadoItem;
            }

            set
            {
                SetProperty(ref _IntIdEstadoItem, value);
            }
        }
        public decimal IntObsequio
        {
            get
            {
                return _IntObsequio;
            }

            set
            {
                SetProperty(ref _IntObsequio, value);
            }
        }
        public short NumporcentajeDescuento
        {
            get
            {
                return _NumporcentajeDescuento;
            }

            set
            {
                SetProperty(ref _NumporcentajeDescuento, value);
            }
        }
        public short IntStatus
        {
            get
            {
                return _IntStatus;
            }

            set
            {
                SetProperty(ref _IntStatus, value);
            }
        }
        /// <summary>
        /// Both costs are nullable and independent. A null NumCostoTotal is not filled in from
        /// NumCostoUnitaro and a quantity.
        /// </summary>
        public Nullable<decimal> NumCostoUnitaro
        {
            get
            {
                return _NumCostoUnitaro;
            }

            set
            {
                SetProperty(ref _NumCostoUnitaro, value);
            }
        }
        public Nullable<decimal> NumCostoTotal
        {
            get
            {
                return _NumCostoTotal;
            }

            set
            {
                SetProperty(ref _NumCostoTotal, value);
            }
        }
        public Nullable<decimal> NumIdDiagnostico
        {
            get
            {
                return _NumIdDiagnostico;
            }

            set
            {
                SetProperty(ref _NumIdDiagnostico, value);
            }
        }
        /// <summary>
        /// Kept separately from the short NumporcentajeDescuento; setting one does not recompute
        /// the other.
        /// </summary>
        public Nullable<decimal> NumValorDescuentoComercial
        {
            get
            {
                return _NumValorDescuentoComercial;
            }

            set
            {
                SetProperty(ref _NumValorDescuentoComercial, value);
            }
        }
        public Nullable<decimal> NumValorMonedaTrans
        {
            get
            {
                return _NumValorMonedaTrans;
            }

            set
            {
                SetProperty(ref _NumValorMonedaTrans, value);
            }
        }
        /// <summary>
        /// A nullable decimal, so it can be absent or fractional; no range is enforced.
        /// </summary>
        public Nullable<decimal> NumCantidadPeriodosAlquiler
        {
            get
            {
                return _NumCantidadPeriodosAlquiler;
            }

            set
            {
                SetProperty(ref _NumCantidadPeriodosAlquiler, value);
            }
        }
        public string StrIdDocumentoCausacion
        {
            get
            {
                return _StrIdDocumentoCausacion;
            }

            set
            {
                SetProperty(ref _StrIdDocumentoCausacion, value);
            }
        }
        /// <summary>
        /// Dispatched and loss quantities are non-nullable, so 0 covers both "none" and "never
        /// set". Nothing checks them against NumCantidad.
        /// </summary>
        public decimal NumCantidadDespachada
        {
            get
            {
                return _NumCantidadDespachada;
            }

            set
            {
                SetProperty(ref _NumCantidadDespachada, value);
            }
        }
        public decimal NumCantidadPerdidasRupturas
        {
            get
            {
                return _NumCantidadPerdidasRupturas;
            }

            set
            {
                SetProperty(ref _NumCantidadPerdidasRupturas, value);
            }
        }
        /// <summary>
        /// Defaults to false; nothing in this class acts on it.
        /// </summary>
        public bool BitGenerarOPAlvender
        {
            get
            {
                return _BitGenerarOPAlvender;
            }

            set
            {
                SetProperty(ref _BitGenerarOPAlvender, value);
            }
        }
        /// <summary>
        /// The parent and reference transaction numbers are nullable, so a line can stand alone. A
        /// value is a bare number and is not checked against any existing transaction.
        /// </summary>
        public Nullable<decimal> NumIdtransaccionParent
        {
            get
            {
                return _NumIdtransaccionParent;
            }

            set
            {
                SetProperty(ref _NumIdtransaccionParent, value);
            }
        }
        /// <summary>
        /// IntIdBodega and IntIdTiempo are nullable, so null stays distinct from an id of 0.
        /// </summary>
        public Nullable<int> IntIdBodega
        {
            get
            {
                return _IntIdBodega;
            }

            set
            {
                SetProperty(ref _IntIdBodega, value);
            }
        }
        public Nullable<int> IntIdTiempo
        {
            get
            {
                return _IntIdTiempo;
            }

            set
            {
                SetProperty(ref _IntIdTiempo, value);
            }
        }
        public Nullable<decimal> NumValorFacturacionDigitado
        {
            get
            {
                return _NumValorFacturacionDigitado;
            }

            set
            {
                SetProperty(ref _NumValorFacturacionDigitado, value);
            }
        }
        public Nullable<int> IntEstado
        {
            get
            {
                return _IntEstado;
            }

            set
            {
                SetProperty(ref _IntEstado, value);
            }
        }
        /// <summary>
        /// A stored column changed only through SetProperty. Nothing here increments it, and it is
        /// separate from the unmapped VersionImpresion below.
        /// </summary>
        public int Version
        {
            get
            {
                return _Version;
            }

            set
            {
                SetProperty(ref _Version, value);
            }
        }
        /// <summary>
        /// Stored alongside the decimal IntObsequio above; neither is derived from the other.
        /// </summary>
        public decimal NumCantidadObsequio
        {
            get
            {
                return _NumCantidadObsequio;
            }

            set
            {
                SetProperty(ref _NumCantidadObsequio, value);
            }
        }
        /// <summary>
        /// Like NumIdtransaccionParent, this reference is nullable and unchecked.
        /// </summary>
        public Nullable<decimal> NumIdtransaccionreferencia
        {
            get
            {
                return _NumIdtransaccionreferencia;
            }

            set
            {
                SetProperty(ref _NumIdtransaccionreferencia, value);
            }
        }

        /// <summary>Version under which the line was printed (read with the order lines, not stored).</summary>
        [Ignore]
        public int VersionImpresion { get; set; }

    }
}
