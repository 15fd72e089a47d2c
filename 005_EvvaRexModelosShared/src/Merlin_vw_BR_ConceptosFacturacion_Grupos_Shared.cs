/*
 * Holds one product group: group and line ids, a code, a description, an include flag, an RGB
 * string, an optional short id, an image link, and flags named for applying the condition group to
 * all items and for supervision. NumIdLineaProducto has the same name and decimal type as on
 * Merlin_vw_BR_ConceptosFacturacion_Lineas_Shared. Each property is written through SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_vw_BR_ConceptosFacturacion_Grupos_Shared : BaseModel
    {
        private decimal _numIdGrupoProducto;
        public decimal NumIdGrupoProducto
        {
            get => _numIdGrupoProducto;
            set => SetProperty(ref _numIdGrupoProducto, value);
        }

        private decimal _numIdLineaProducto;
        public decimal NumIdLineaProducto
        {
            get => _numIdLineaProducto;
            set => SetProperty(ref _numIdLineaProducto, value);
        }

        private string _strCodigoGrupo;
        public string StrCodigoGrupo
        {
            get => _strCodigoGrupo;
            set => SetProperty(ref _strCodigoGrupo, value);
        }

        private string _strDescripcion;
        public string StrDescripcion
        {
            get => _strDescripcion;
            set => SetProperty(ref _strDescripcion, value);
        }

        private bool _bitIncluir_BR;
        public bool BitIncluir_BR
        {
            get => _bitIncluir_BR;
            set => SetProperty(ref _bitIncluir_BR, value);
        }

        /// <summary>
        /// Kept as text; this class neither parses nor checks the colour value.
        /// </summary>
        private string _strRGB_BR;
        public string StrRGB_BR
        {
            get => _strRGB_BR;
            set => SetProperty(ref _strRGB_BR, value);
        }

        /// <summary>
        /// A short?, so values range from -32768 to 32767, and null means no value rather than 0.
        /// </summary>
        private short? _intIdCEN;
        public short? IntIdCEN
        {
            get => _intIdCEN;
            set => SetProperty(ref _intIdCEN, value);
        }

        private string _strLinkImagen;
        public string StrLinkImagen
        {
            get => _strLinkImagen;
            set => SetProperty(ref _strLinkImagen, value);
        }

        /// <summary>
        /// Defaults to false when an object is created without setting it, as BitIncluir_BR and
        /// BitSuperVisar_BR do.
        /// </summary>
        private bool _bitAplicarGrupoDeCondicionesTodosItems;
        public bool BitAplicarGrupoDeCondicionesTodosItems
        {
            get => _bitAplicarGrupoDeCondicionesTodosItems;
            set => SetProperty(ref _bitAplicarGrupoDeCondicionesTodosItems, value);
        }

        private bool _bitSuperVisar_BR;
        public bool BitSuperVisar_BR
        {
            get => _bitSuperVisar_BR;
            set => SetProperty(ref _bitSuperVisar_BR, value);
        }
    }
}
