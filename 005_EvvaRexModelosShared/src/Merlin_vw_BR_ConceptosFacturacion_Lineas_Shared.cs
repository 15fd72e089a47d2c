/*
 * Holds one product line: a class id, the line id, a code, a description, an include flag, an RGB
 * string and an image link, each set through SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_vw_BR_ConceptosFacturacion_Lineas_Shared : BaseModel
    {
        private decimal _numIdClaseProducto;
        public decimal NumIdClaseProducto
        {
            get => _numIdClaseProducto;
            set => SetProperty(ref _numIdClaseProducto, value);
        }

        /// <summary>
        /// Same name and decimal type as NumIdLineaProducto on
        /// Merlin_vw_BR_ConceptosFacturacion_Grupos_Shared, so the values compare directly without
        /// conversion.
        /// </summary>
        private decimal _numIdLineaProducto;
        public decimal NumIdLineaProducto
        {
            get => _numIdLineaProducto;
            set => SetProperty(ref _numIdLineaProducto, value);
        }

        private string _strCodigoLinea;
        public string StrCodigoLinea
        {
            get => _strCodigoLinea;
            set => SetProperty(ref _strCodigoLinea, value);
        }

        private string _strDescripcion;
        public string StrDescripcion
        {
            get => _strDescripcion;
            set => SetProperty(ref _strDescripcion, value);
        }

        /// <summary>
        /// Defaults to false, so a line built without setting it reads as not included.
        /// </summary>
        private bool _bitIncluir_BR;
        public bool BitIncluir_BR
        {
            get => _bitIncluir_BR;
            set => SetProperty(ref _bitIncluir_BR, value);
        }

        private string _strRGB_BR;
        public string StrRGB_BR
        {
            get => _strRGB_BR;
            set => SetProperty(ref _strRGB_BR, value);
        }

        private string _strLinkImagen;
        public string StrLinkImagen
        {
            get => _strLinkImagen;
            set => SetProperty(ref _strLinkImagen, value);
        }
    }
}
