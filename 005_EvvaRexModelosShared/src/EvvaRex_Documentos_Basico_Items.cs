/*
 * Models a single line of a document: which concept was sold, quantities, discount and amounts.
 * Each property keeps a private backing field and sends writes through BaseModel.SetProperty. The
 * class is declared to implement IEvvaRex_Documentos_Basico_Items, so code can also handle it
 * through that interface. Its Obsolete attribute makes every use raise a compiler warning that
 * points to DocumentoDetalleBase.
 */
#region Usings

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;

using System;

#endregion

namespace EvvaRex.Modelos.Shared
{
    [Obsolete("Esta clase está obsoleta y no se recomienda su uso. Usar DocumentoDetalleBase en su lugar")]
    public class EvvaRex_Documentos_Basico_Items : BaseModel , IEvvaRex_Documentos_Basico_Items
    {
        #region Atributos

        /// <summary>
        /// Numeric identifiers are held as decimal rather than int.
        /// </summary>
        private decimal _NumIdTransaccion;
        private decimal _NumIdConcepto;
        /// <summary>
        /// Nullable, so a line may have no product group at all, which differs from a group id of
        /// zero.
        /// </summary>
        private decimal? _NumIdgrupoProducto;
        private bool _BitPermiteDesctoComercial;
        /// <summary>
        /// Same name and type as the header's StrIdDocumento, which lets a line be matched to its
        /// header by value.
        /// </summary>
        private string _StrIdDocumento;
        private string _StrDescripcionConcepto;
        private decimal _NumCantidad;
        /// <summary>
        /// Kept apart from NumCantidad, so the sold quantity and the gift quantity are stored and
        /// set independently.
        /// </summary>
        private decimal _NumCantidadObsequio;
        /// <summary>
        /// The percentage can be null meaning unset, while NumValorDescuentoComercial below is a
        /// plain decimal that defaults to zero.
        /// </summary>
        private decimal? _NumPorcentajeDescuento;
        private decimal _NumValorDescuentoComercial;
        private decimal _NumValor;
        private decimal _NumValorImpuestos;
        private decimal _ValorAnticipos;

        #endregion

        #region Propiedades

        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        public decimal? NumIdgrupoProducto
        {
            get { return _NumIdgrupoProducto; }
            set { SetProperty(ref _NumIdgrupoProducto, value); }
        }

        public bool BitPermiteDesctoComercial
        {
            get { return _BitPermiteDesctoComercial; }
            set { SetProperty(ref _BitPermiteDesctoComercial, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }

        /// <summary>
        /// Cantidad vendida
        /// </summary>
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        /// <summary>
        /// Cantidad de cortesías del item
        /// </summary>
        public decimal NumCantidadObsequio
        {
            get { return _NumCantidadObsequio; }
            set { SetProperty(ref _NumCantidadObsequio, value); }
        }

        public decimal? NumPorcentajeDescuento
        {
            get { return _NumPorcentajeDescuento; }
            set { SetProperty(ref _NumPorcentajeDescuento, value); }
        }

        public decimal NumValorDescuentoComercial
        {
            get { return _NumValorDescuentoComercial; }
            set { SetProperty(ref _NumValorDescuentoComercial, value); }
        }

        /// <summary>
        /// Written with expression bodies, but each accessor does the same thing as the
        /// block-bodied ones above: return the field, or pass it by ref to SetProperty.
        /// </summary>
        public decimal NumValor
        {
            get => _NumValor;
            set => SetProperty(ref _NumValor, value);
        }
        public decimal NumValorImpuestos
        {
            get => _NumValorImpuestos;
            set => SetProperty(ref _NumValorImpuestos, value);
        }
        public decimal ValorAnticipos
        {
            get => _ValorAnticipos;
            set => SetProperty(ref _ValorAnticipos, value);
        }
        #endregion
    }
}
