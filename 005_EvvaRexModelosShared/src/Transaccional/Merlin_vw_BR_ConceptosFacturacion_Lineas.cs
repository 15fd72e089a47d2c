/*
 * Holds one product-line row: two decimal ids, a code and description, an include flag, a colour
 * string and an image link. Each setter writes its private field through SetProperty from
 * BaseModel, and nothing here validates or derives a value.
 */
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_BR_ConceptosFacturacion_Lineas : BaseModel
    {
        private decimal _NumIdClaseProducto;
        public decimal NumIdClaseProducto
        {
            get { return _NumIdClaseProducto; }
            set { SetProperty(ref _NumIdClaseProducto, value); }
        }

        /// <summary>
        /// Matches NumIdLineaProducto in Merlin_vw_BR_ConceptosFacturacion_Grupos in name and type.
        /// Neither class holds a reference to the other.
        /// </summary>
        private decimal _NumIdLineaProducto;
        public decimal NumIdLineaProducto
        {
            get { return _NumIdLineaProducto; }
            set { SetProperty(ref _NumIdLineaProducto, value); }
        }

        private string _StrCodigoLinea;
        public string StrCodigoLinea
        {
            get { return _StrCodigoLinea; }
            set { SetProperty(ref _StrCodigoLinea, value); }
        }

        private string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value); }
        }

        private bool _BitIncluir_BR;
        public bool BitIncluir_BR
        {
            get { return _BitIncluir_BR; }
            set { SetProperty(ref _BitIncluir_BR, value); }
        }

        /// <summary>
        /// Free-form string with no format check.
        /// </summary>
        private string _StrRGB_BR;
        public string StrRGB_BR
        {
            get { return _StrRGB_BR; }
            set { SetProperty(ref _StrRGB_BR, value); }
        }

        private string _StrLinkImagen;
        public string StrLinkImagen
        {
            get { return _StrLinkImagen; }
            set { SetProperty(ref _StrLinkImagen, value); }
        }

    }
}
