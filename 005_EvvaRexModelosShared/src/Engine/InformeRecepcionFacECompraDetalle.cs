/*
 * One line of a received purchase electronic invoice as the import reads it: line id, name, the
 * matched concept id, product and EAN codes, quantity, unit price, the quantity the price refers
 * to, subtotal before taxes, discount and the line's taxes. InformeRecepcionFactECompra holds
 * these lines in its Detalle collection. Besides the invoice values, the line carries matching
 * data: item search parameters, a flag for manual assignment, equivalent-item data, and gift and
 * internal quantities with their totals. Every property writes through SetProperty, and no value
 * here is computed from another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class InformeRecepcionFacECompraDetalle : BaseModel
    {
        private decimal _IdLinea;
        public decimal IdLinea
        {
            get => _IdLinea;
            set => SetProperty(ref _IdLinea, value);
        }

        private string _Nombre;
        public string Nombre
        {
            get => _Nombre;
            set => SetProperty(ref _Nombre, value);
        }

        /// <summary>
        /// Concept id of the item the line is matched to. It is a decimal, like the other concept
        /// ids in these models.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        private string _CodigoProducto;
        public string CodigoProducto
        {
            get => _CodigoProducto;
            set => SetProperty(ref _CodigoProducto, value);
        }

        private string _CodigoEan;
        public string CodigoEan
        {
            get => _CodigoEan;
            set => SetProperty(ref _CodigoEan, value);
        }

        private decimal _Cantidad;
        public decimal Cantidad
        {
            get => _Cantidad;
            set => SetProperty(ref _Cantidad, value);
        }

        private decimal _PrecioUnitario;
        public decimal PrecioUnitario
        {
            get => _PrecioUnitario;
            set => SetProperty(ref _PrecioUnitario, value);
        }

        /// <summary>
        /// The quantity that PrecioUnitario refers to. It is stored beside Cantidad, and nothing
        /// here divides or multiplies the two.
        /// </summary>
        private decimal _CantidadBasePrecio;
        public decimal CantidadBasePrecio
        {
            get => _CantidadBasePrecio;
            set => SetProperty(ref _CantidadBasePrecio, value);
        }

        private decimal _SubTotalAntesImpuestos;
        public decimal SubTotalAntesImpuestos
        {
            get => _SubTotalAntesImpuestos;
            set => SetProperty(ref _SubTotalAntesImpuestos, value);
        }

        private decimal _Descuento;
        public decimal Descuento
        {
            get => _Descuento;
            set => SetProperty(ref _Descuento, value);
        }

        /// <summary>
        /// Left null by the empty constructor, so code adding taxes must assign the collection
        /// first. Each entry is an InformeRecepcionFactECompraImpuestos.
        /// </summary>
        private AsyncObservableCollection<InformeRecepcionFactECompraImpuestos> _Impuestos;
        public AsyncObservableCollection<InformeRecepcionFactECompraImpuestos> Impuestos
        {
            get => _Impuestos;
            set => SetProperty(ref _Impuestos, value);
        }
        
        /// <summary>
        /// Parameters for looking up this line's item. The type is an interface, so any
        /// implementation can be stored.
        /// </summary>
        private IEasySearchParms _BusqItemParms;
        public IEasySearchParms BusqItemParms
        {
            get => _BusqItemParms;
            set => SetProperty(ref _BusqItemParms, value);
        }

        /// <summary>
        /// Flag for a line whose item was assigned manually; nothing in this class sets or reads
        /// it.
        /// </summary>
        private bool _ItemAsignadoManualmente;
        public bool ItemAsignadoManualmente
        {
            get => _ItemAsignadoManualmente;
            set => SetProperty(ref _ItemAsignadoManualmente, value);
        }

        private ItemEquivalenteParms _InfoEquivalente;
        public ItemEquivalenteParms InfoEquivalente
        {
            get => _InfoEquivalente;
            set => SetProperty(ref _InfoEquivalente, value);
        }

        /// <summary>
        /// Gift quantity, kept apart from Cantidad. CantidadTotal and CantidadTotalObsequio are
        /// stored values and are not sums worked out here.
        /// </summary>
        private decimal _CantidadObsequio;
        public decimal CantidadObsequio
        {
            get => _CantidadObsequio;
            set => SetProperty(ref _CantidadObsequio, value);
        }

        /// <summary>
        /// The discount percentage and discount value are separate fields. Neither is derived from
        /// the other here, nor from Descuento.
        /// </summary>
        private decimal _PorcentajeDescuento;
        public decimal PorcentajeDescuento
        {
            get => _PorcentajeDescuento;
            set => SetProperty(ref _PorcentajeDescuento, value);
        }

        private decimal _ValorDescuento;
        public decimal ValorDescuento
        {
            get => _ValorDescuento;
            set => SetProperty(ref _ValorDescuento, value);
        }

        private decimal _CantidadInterna;
        public decimal CantidadInterna
        {
            get => _CantidadInterna;
            set => SetProperty(ref _CantidadInterna, value);
        }

        private decimal _CantidadTotal;
        public decimal CantidadTotal
        {
            get => _CantidadTotal;
            set => SetProperty(ref _CantidadTotal, value);
        }

        private decimal _CantidadTotalObsequio;
        public decimal CantidadTotalObsequio
        {
            get => _CantidadTotalObsequio;
            set => SetProperty(ref _CantidadTotalObsequio, value);
        }

        /// <summary>
        /// Unlike the Domilink models, this constructor creates nothing, so Impuestos,
        /// BusqItemParms and InfoEquivalente start null.
        /// </summary>
        public InformeRecepcionFacECompraDetalle()
        {
          
        }

    }
}
