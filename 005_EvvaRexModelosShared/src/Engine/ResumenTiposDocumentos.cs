/*
 * Holds four values, Cantidad, IntIdDocumento, StrPrefijoDocumento and StrNombreDocumento, each
 * kept in a private field and written only through SetProperty inherited from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenTiposDocumentos : BaseModel
    {
        private decimal _Cantidad;
        private int _IntIdDocumento;
        private string _StrPrefijoDocumento;
        private string _StrNombreDocumento;

        /// <summary>
        /// Cantidad is decimal rather than int, so it can hold fractional amounts.
        /// </summary>
        public decimal Cantidad
        {
            get { return _Cantidad; }
            // Passing the field by ref lets SetProperty assign the backing field itself.
            set { SetProperty(ref _Cantidad, value); }
        }

        public int IntIdDocumento
        {
            get { return _IntIdDocumento; }
            set { SetProperty(ref _IntIdDocumento, value); }
        }

        public string StrPrefijoDocumento
        {
            get { return _StrPrefijoDocumento; }
            set { SetProperty(ref _StrPrefijoDocumento, value); }
        }

        public string StrNombreDocumento
        {
            get { return _StrNombreDocumento; }
            set { SetProperty(ref _StrNombreDocumento, value); }
        }
    }
}
