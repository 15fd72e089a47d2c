/*
 * Holds one item row of a document as a bindable model on BaseModel. It stores the description,
 * the quantity, and the value and tax amounts as decimals. Every setter routes through SetProperty
 * with a literal property name.
 */
using EvvaRex.Apps.Modelos.Base;

namespace EvvaRex.Apps.Modelos.Transaccional.Extended
{
    public class Merlin_BR_DocumentosMesa_Basico_Items: BaseModel
    {
        /// <summary>
        /// This StrIdDocumento field has the same name as the header type's field, so both can hold
        /// the same document id.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value, "StrDescripcionConcepto"); }
        }
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, "NumCantidad"); }
        }
        private decimal _NumValor;
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value, "NumValor"); }
        }
        /// <summary>
        /// Taxes are kept in their own decimal field, apart from NumValor. This class derives no
        /// total from the two.
        /// </summary>
        private decimal _NumValorImpuestos;
        public decimal NumValorImpuestos
        {
            get { return _NumValorImpuestos; }
            set { SetProperty(ref _NumValorImpuestos, value, "NumValorImpuestos"); }
        }
    }
}
