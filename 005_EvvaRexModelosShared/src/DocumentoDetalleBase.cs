/*
 * Holds one detail line of a document as a set of values: identifiers, a concept with its
 * description and observation, quantities, price and tax amounts, discount figures, a reservation
 * collection, a CRUD operation marker and a stored total. Most properties keep a private backing
 * field and assign it through SetProperty, which is inherited from BaseModel. The last group are
 * plain auto-properties and are not routed through SetProperty. The class holds data only: it
 * computes nothing, and it does not check that any value agrees with another.
 */
namespace EvvaRex.Modelos.Shared
{
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.Transaccional;

    using EvvaRex.Modelos.Shared.Engine;

    /// <summary>
    /// Every property from NumIdTransaccion to Total follows the same pattern, and new ones should
    /// copy it so they get the same SetProperty handling as the rest.
    /// </summary>
    public class DocumentoDetalleBase : BaseModel
    {
        /// <summary>
        /// The identifiers are decimal here, while IntIdListaPrecios below is an int, so code that
        /// maps this class to other types has to keep the types apart.
        /// </summary>
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion { get { return this._NumIdTransaccion; } set { this.SetProperty(ref this._NumIdTransaccion, value); } }
        
        private string _StrIdDocumento;
        public string StrIdDocumento { get { return this._StrIdDocumento; } set { this.SetProperty(ref this._StrIdDocumento, value); } }
        
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get { return this._NumIdConcepto; } set { this.SetProperty(ref this._NumIdConcepto, value); } }
        
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get { return this._StrDescripcionConcepto; } set { this.SetProperty(ref this._StrDescripcionConcepto, value); } }
        
        private string _StrObservacionConcepto;
        public string StrObservacionConcepto { get { return this._StrObservacionConcepto; } set { this.SetProperty(ref this._StrObservacionConcepto, value); } }
        
        private decimal _NumCantidad;
        public decimal NumCantidad { get { return this._NumCantidad; } set { this.SetProperty(ref this._NumCantidad, value); } }
        
        private decimal _NumCantidadObsequio;
        public decimal NumCantidadObsequio { get { return this._NumCantidadObsequio; } set { this.SetProperty(ref this._NumCantidadObsequio, value); } }

        /// <summary>
        /// The typed billing value and NumValorFacturacion are two separate stored fields, and
        /// nothing in this class copies one into the other.
        /// </summary>
        private decimal _NumValorFacturacionDigitado;
        public decimal NumValorFacturacionDigitado { get { return this._NumValorFacturacionDigitado; } set { this.SetProperty(ref this._NumValorFacturacionDigitado, value); } }
        
        private int _IntIdListaPrecios;
        public int IntIdListaPrecios { get { return this._IntIdListaPrecios; } set { this.SetProperty(ref this._IntIdListaPrecios, value); } }
        
        private decimal _NumValorFacturacion;
        public decimal NumValorFacturacion { get { return this._NumValorFacturacion; } set { this.SetProperty(ref this._NumValorFacturacion, value); } }
        
        private decimal _NumValor;
        public decimal NumValor { get { return this._NumValor; } set { this.SetProperty(ref this._NumValor, value); } }
        
        private decimal _NumValorImpuesto;
        public decimal NumValorImpuesto { get { return this._NumValorImpuesto; } set { this.SetProperty(ref this._NumValorImpuesto, value); } }
        
        /// <summary>
        /// The discount percentage and NumValorDescuentoComercial are stored independently, and
        /// neither one is worked out from the other here.
        /// </summary>
        private decimal _NumPorcentajeDescuento;
        public decimal NumPorcentajeDescuento { get { return this._NumPorcentajeDescuento; } set { this.SetProperty(ref this._NumPorcentajeDescuento, value); } }
        
        private decimal _NumValorDescuentoComercial;
        public decimal NumValorDescuentoComercial { get { return this._NumValorDescuentoComercial; } set { this.SetProperty(ref this._NumValorDescuentoComercial, value); } }
        
        private bool _RegistroConfirmado;
        public bool RegistroConfirmado { get { return this._RegistroConfirmado; } set { this.SetProperty(ref this._RegistroConfirmado, value); } }
        
        /// <summary>
        /// The constructor never creates this collection, so it stays null until a caller assigns
        /// one, and readers must check for that.
        /// </summary>
        private AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _DetalleReserva;
        public AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> DetalleReserva { get { return this._DetalleReserva; } set { this.SetProperty(ref this._DetalleReserva, value); } }
        
        /// <summary>
        /// Until set, this holds the default, zero-valued member of CrudOperation.
        /// </summary>
        private CrudOperation _Operation;
        public CrudOperation Operation { get { return this._Operation; } set { this.SetProperty(ref this._Operation, value); } }
        
        private string _StrUnidadDeMedida;
        public string StrUnidadDeMedida { get { return this._StrUnidadDeMedida; } set { this.SetProperty(ref this._StrUnidadDeMedida, value); } }
        
        /// <summary>
        /// Total is a stored value and is not worked out from the quantity, value or tax fields, so
        /// whoever changes those must set it again.
        /// </summary>
        private decimal _Total;
        public decimal Total { get { return this._Total; } set { this.SetProperty(ref this._Total, value); } }
        
        /// <summary>
        /// Setting this auto-property and the ones below it does not go through SetProperty.
        /// Totales is null until it is assigned.
        /// </summary>
        public EngineTotals Totales { get; set; }
        
        /// <summary>
        /// This defaults to 0 when it is never set.
        /// </summary>
        public int QuantityDecimalPlaces { get; set; }

        public bool BitEsretencion { get; set; }
        public int IntTipoEspecialItem { get; set; }

        public bool BitPermiteDesctoComercial { get; set; }
        public bool BitDescuentoComercialManual { get; set; }
        
        public bool ItemPrecioVariable { get; set; }
        
        public bool PrecioAjustado { get; set; }
    }
}
