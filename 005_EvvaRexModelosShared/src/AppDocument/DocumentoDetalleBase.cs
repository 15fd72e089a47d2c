/*
 * Defines two bindable data models for document detail lines. DocumentoDetalleBase holds one
 * line's identifiers, quantities, prices, tax, discounts and flags, and
 * DocumentoDetalleBaseProduccion holds one material row tied to a line. Both derive from
 * BaseModel, and most setters pass the new value and the property name to its SetProperty. The
 * plain List properties, Totales, QuantityDecimalPlaces and most of the later flags are
 * auto-properties that skip SetProperty. A line can nest further lines in Adiciones, production
 * rows in DetalleProduccion, reservation rows in DetalleReserva and conditions in Condiciones, so
 * one line can carry a tree of related data.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.AppDocument
{
    public class DocumentoDetalleBase : BaseModel
    {
        /// <summary>
        /// The empty constructor leaves every reference member null, including the strings,
        /// DetalleReserva, Adiciones, DetalleProduccion, Condiciones and Totales, so code that
        /// reads them must handle null until they are assigned.
        /// </summary>
        public DocumentoDetalleBase()
        {
            
        }

        #region BINDING PROPERTIES

        private decimal _NumIdTransaccion;

        /// <summary>
        /// This is a non-nullable decimal, so an unset line reads as 0 rather than null.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value, nameof(NumIdTransaccion)); }
        }
        private decimal? _NumIdtransaccionParent;

        /// <summary>
        /// Unlike NumIdTransaccion this is nullable, so a line with no parent id holds null, which
        /// is distinct from an id of 0.
        /// </summary>
        public decimal? NumIdtransaccionParent
        {
            get { return _NumIdtransaccionParent; }
            set { SetProperty(ref _NumIdtransaccionParent, value, nameof(NumIdtransaccionParent)); }
        }
        private string _StrIdDocumento;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); }
        }
        private string _StrIdDocumentoreferencia;

        public string StrIdDocumentoreferencia
        {
            get { return _StrIdDocumentoreferencia; }
            set { SetProperty(ref _StrIdDocumentoreferencia, value, nameof(StrIdDocumentoreferencia)); }
        }
        private decimal _NumIdConcepto;

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto)); }
        }
        private string _StrDescripcionConcepto;

        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value, nameof(StrDescripcionConcepto)); }
        }
        private string _StrObservacionConcepto;

        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value, nameof(StrObservacionConcepto)); }
        }
        private decimal? _NumCantidadDigitada;

        /// <summary>
        /// This is nullable, so null means no quantity was entered, which is not the same as an
        /// entered quantity of 0.
        /// </summary>
        public decimal? NumCantidadDigitada
        {
            get { return _NumCantidadDigitada; }
            set { SetProperty(ref _NumCantidadDigitada, value, nameof(NumCantidadDigitada)); }
        }
        private decimal _NumCantidad;

        /// <summary>
        /// This is marked Obsolete, and its message sends callers to NumCantidadDigitada. The two
        /// values are stored in separate fields, so setting one never updates the other.
        /// </summary>
        [Obsolete("Usar NumCantidadDigitada, EngineDocument siempre la usa para determinar la cantidad final")]
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, nameof(NumCantidad)); }
        }
        private decimal _NumCantidadObsequio;

        public decimal NumCantidadObsequio
        {
            get { return _NumCantidadObsequio; }
            set { SetProperty(ref _NumCantidadObsequio, value, nameof(NumCantidadObsequio)); }
        }
        private decimal _NumValorFacturacionDigitado;

        public decimal NumValorFacturacionDigitado
        {
            get { return _NumValorFacturacionDigitado; }
            set { SetProperty(ref _NumValorFacturacionDigitado, value, nameof(NumValorFacturacionDigitado)); }
        }
        private int _IntIdListaPrecios;

        public int IntIdListaPrecios
        {
            get { return _IntIdListaPrecios; }
            set { SetProperty(ref _IntIdListaPrecios, value, nameof(IntIdListaPrecios)); }
        }
        private decimal _NumValorFacturacion;

        public decimal NumValorFacturacion
        {
            get { return _NumValorFacturacion; }
            set { SetProperty(ref _NumValorFacturacion, value, nameof(NumValorFacturacion)); }
        }
        private decimal _NumValor;

        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value, nameof(NumValor)); }
        }
        private decimal _NumValorImpuesto;
        public decimal NumValorImpuesto
        {
            get { return _NumValorImpuesto; }
            set { SetProperty(ref _NumValorImpuesto, value, nameof(NumValorImpuesto)); }
        }

        private decimal _NumPorcentajeDescuento;
        public decimal NumPorcentajeDescuento
        {
            get { return _NumPorcentajeDescuento; }
            set { SetProperty(ref _NumPorcentajeDescuento, value, nameof(NumPorcentajeDescuento)); }
        }

        private decimal _NumValorDescuentoComercial;
        public decimal NumValorDescuentoComercial
        {
            get { return _NumValorDescuentoComercial; }
            set { SetProperty(ref _NumValorDescuentoComercial, value, nameof(NumValorDescuentoComercial)); }
        }

        private bool _RegistroConfirmado;

        public bool RegistroConfirmado
        {
            get { return _RegistroConfirmado; }
            set { SetProperty(ref _RegistroConfirmado, value, nameof(RegistroConfirmado)); }
        }

        /// <summary>
        /// Only assigning a whole new collection goes through SetProperty. Adding or removing items
        /// in the existing collection is not a property set.
        /// </summary>
        private AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _DetalleReserva;

        public AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> DetalleReserva
        {
            get { return _DetalleReserva; }
            set { SetProperty(ref _DetalleReserva, value, nameof(DetalleReserva)); }
        }

        /// <summary>
        /// Each entry is itself a full DocumentoDetalleBase with its own Adiciones, so nesting can
        /// go to any depth, and code that walks it must recurse.
        /// </summary>
        public List<DocumentoDetalleBase> Adiciones { get; set; }
        /// <summary>
        /// These rows are the production type defined below, and they are kept apart from
        /// Adiciones.
        /// </summary>
        public List<DocumentoDetalleBaseProduccion> DetalleProduccion { get; set; }

        private CrudOperation _Operation;
        public CrudOperation Operation
        {
            get { return _Operation; }
            set { SetProperty(ref _Operation, value, nameof(Operation)); }
        }

        private string _StrUnidadDeMedida;

        public string StrUnidadDeMedida
        {
            get => _StrUnidadDeMedida;
            set => SetProperty(ref _StrUnidadDeMedida, value, nameof(StrUnidadDeMedida));
        }

        /// <summary>
        /// This is a plain auto-property that is null by default, and replacing it skips
        /// SetProperty.
        /// </summary>
        public List<Merlin_BR_Condiciones_x_Pedido> Condiciones { get; set; }
        /// <summary>
        /// This is an auto-property and is null until assigned, unlike Total below, which is a
        /// decimal set through SetProperty.
        /// </summary>
        public Engine.EngineTotals Totales { get; set; }
        /// <summary>
        /// This is a plain int that defaults to 0 and is not routed through SetProperty.
        /// </summary>
        public int QuantityDecimalPlaces { get; set; }

        /// <summary>
        /// Indica si el registro es una retencion o no
        /// </summary>
        public bool BitEsretencion { get; set; }

        /// <summary>
        /// Indica si el item se cobra o se obsequia
        /// </summary>
        public int IntTipoEspecialItem { get; set; }

        /// <summary>
        /// Indica si se le puede aplicar descuento en este registro (en caso de obsequio no es posible)
        /// </summary>
        public bool BitPermiteDesctoComercial { get; set; }
        /// <summary>
        /// Indica si se debe calcular automaticamente el descuento comercial en caso de que exista, o se debe ajustar manualmente
        /// </summary>
        public bool BitDescuentoComercialManual { get; set; }

        /// <summary>
        /// Total goes through SetProperty like the other bound values, so it is kept apart from the
        /// unbound Totales object.
        /// </summary>
        private decimal _Total;
        public decimal Total { get => _Total; set => SetProperty(ref _Total, value, nameof(Total)); }

        /// <summary>
        /// This flag and the ones after it are auto-properties, so setting them does not go through
        /// SetProperty. IntIdGrupoCondiciones is nullable, so null is distinct from group 0.
        /// </summary>
        public bool ItemPrecioVariable { get; set; }                
        public bool BitTieneCondiciones_BR { get; set; }
        public int? IntIdGrupoCondiciones { get;set; }
        public bool PrecioAjustado { get; set; }

        #endregion
    }

    /// <summary>
    /// Describes one material row of a detail line's DetalleProduccion. Each value is bound through
    /// SetProperty, and the empty constructor leaves ItemMaterial and the strings null.
    /// </summary>
    public class DocumentoDetalleBaseProduccion : BaseModel
    {
        public DocumentoDetalleBaseProduccion()
        {

        }


        /// <summary>
        /// This has the same name and type as the field in DocumentoDetalleBase. No code here
        /// copies the value from the parent line, so it has to be set on each row.
        /// </summary>
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value, nameof(NumIdTransaccion)); }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto)); }
        }

        /// <summary>
        /// NumIdConceptoMaterial and ItemMaterial are independent properties, so assigning
        /// ItemMaterial does not change this id, and the reverse also holds.
        /// </summary>
        private decimal _NumIdConceptoMaterial;
        public decimal NumIdConceptoMaterial
        {
            get { return _NumIdConceptoMaterial; }
            set { SetProperty(ref _NumIdConceptoMaterial, value, nameof(NumIdConceptoMaterial)); }
        }

        private Merlin_ConceptosFacturacion _ItemMaterial;
        public Merlin_ConceptosFacturacion ItemMaterial
        {
            get { return _ItemMaterial; }
            set { SetProperty(ref _ItemMaterial, value, nameof(ItemMaterial)); }
        }

        
        /// <summary>
        /// This is an int that defaults to 0 when it is not set.
        /// </summary>
        private int _IntIdUmConsumoEstandar;
        public int IntIdUmConsumoEstandar
        {
            get { return _IntIdUmConsumoEstandar; }
            set { SetProperty(ref _IntIdUmConsumoEstandar, value, nameof(IntIdUmConsumoEstandar)); }
        }

        /// <summary>
        /// The id is kept as a string, while IdFichatecnica below is a decimal, so the two ids
        /// cannot be compared directly.
        /// </summary>
        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value, nameof(IdProduccion)); }
        }

        private int _IntIdBodega;
        public int IntIdBodega
        {
            get { return _IntIdBodega; }
            set { SetProperty(ref _IntIdBodega, value, nameof(IntIdBodega)); }
        }

        /// <summary>
        /// This is a string like the parent's StrIdDocumento and is null until assigned.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); }
        }

        /// <summary>
        /// This is a non-nullable decimal, so a row without a value reads as 0.
        /// </summary>
        private decimal _IdFichatecnica;
        public decimal IdFichatecnica
        {
            get { return _IdFichatecnica; }
            set { SetProperty(ref _IdFichatecnica, value, nameof(IdFichatecnica)); }
        }
    }
}
