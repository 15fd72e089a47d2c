/*
 * Holds one product-group row: two decimal ids, a code and description, two flags with the _BR
 * suffix, a colour string, an image link and a nullable short id. Every property keeps its value
 * in a private field and writes it through SetProperty from BaseModel. No value is checked or
 * derived.
 */
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_BR_ConceptosFacturacion_Grupos : BaseModel
    {
        private decimal _NumIdGrupoProducto;
        public decimal NumIdGrupoProducto
        {
            get { return _NumIdGrupoProducto; }
            set { SetProperty(ref _NumIdGrupoProducto, value); }
        }

        /// <summary>
        /// Same name and decimal type as NumIdLineaProducto in
        /// Merlin_vw_BR_ConceptosFacturacion_Lineas. Both are non-nullable, so an unset value reads
        /// 0 in either class.
        /// </summary>
        private decimal _NumIdLineaProducto;
        public decimal NumIdLineaProducto
        {
            get { return _NumIdLineaProducto; }
            set { SetProperty(ref _NumIdLineaProducto, value); }
        }

        private string _StrCodigoGrupo;
        public string StrCodigoGrupo
        {
            get { return _StrCodigoGrupo; }
            set { SetProperty(ref _StrCodigoGrupo, value); }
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
        /// Kept as a plain string; the class doesn't parse it or check its format.
        /// </summary>
        private string _StrRGB_BR;
        public string StrRGB_BR
        {
            get { return _StrRGB_BR; }
            set { SetProperty(ref _StrRGB_BR, value); }
        }

        /// <summary>
        /// Nullable short, so it reads null until set and holds -32768 to 32767 once set.
        /// </summary>
        private short? _IntIdCEN;
        public short? IntIdCEN
        {
            get { return _IntIdCEN; }
            set { SetProperty(ref _IntIdCEN, value); }
        }

        private string _StrLinkImagen;
        public string StrLinkImagen
        {
            get { return _StrLinkImagen; }
            set { SetProperty(ref _StrLinkImagen, value); }
        }

        private bool _BitAplicarGrupoDeCondicionesTodosItems;
        public bool BitAplicarGrupoDeCondicionesTodosItems
        {
            get { return _BitAplicarGrupoDeCondicionesTodosItems; }
            set { SetProperty(ref _BitAplicarGrupoDeCondicionesTodosItems, value); }
        }

        private bool _BitSuperVisar_BR;
        public bool BitSuperVisar_BR
        {
            get { return _BitSuperVisar_BR; }
            set { SetProperty(ref _BitSuperVisar_BR, value); }
        }

    }
}
