/*
 * Quantity of one item concept in one document, grouped by IdTagGenero. It holds the concept
 * description, the total quantity and the part of it in a promotion. Cantidad and CantidadEnPromo
 * are stored separately, and nothing here checks that the promotion part does not exceed the
 * total.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ItemsEnDocumentoPorGenero : BaseModel
    {
        /// <summary>
        /// The document id is a string, while the concept id is a decimal.
        /// </summary>
        private string _IdDocumento;
        public string IdDocumento
        {
            get => _IdDocumento;
            set => SetProperty(ref _IdDocumento, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get => _StrDescripcionConcepto;
            set => SetProperty(ref _StrDescripcionConcepto, value);
        }

        private int _IdTagGenero;
        public int IdTagGenero
        {
            get => _IdTagGenero;
            set => SetProperty(ref _IdTagGenero, value);
        }

        private decimal _Cantidad;
        public decimal Cantidad
        {
            get => _Cantidad;
            set => SetProperty(ref _Cantidad, value);
        }

        private decimal _CantidadEnPromo;
        public decimal CantidadEnPromo
        {
            get => _CantidadEnPromo;
            set => SetProperty(ref _CantidadEnPromo, value);
        }
    }
}
