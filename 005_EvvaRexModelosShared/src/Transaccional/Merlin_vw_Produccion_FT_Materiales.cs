/*
 * Carries a parent concept and one of its component concepts with quantity and unit data, plus
 * optional constants and flags, as a bindable model whose setters all go through BaseModel's
 * SetProperty. It holds two quantity and unit pairs side by side, NumCantidad with IntIdUM and
 * NumCantidadPrincipal with IntIdUmPrincipal, and never converts between them, so whoever fills
 * the object must set both. Every bool flag is nullable, so a reader has three states to handle:
 * true, false and null.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_Produccion_FT_Materiales : BaseModel
    {
        private decimal _NumIdConceptoPadre;
        public decimal NumIdConceptoPadre
        {
            get { return _NumIdConceptoPadre; }
            set { SetProperty(ref _NumIdConceptoPadre, value, "NumIdConceptoPadre"); }
        }
        private string _StrDescripcionConceptoPadre;
        public string StrDescripcionConceptoPadre
        {
            get { return _StrDescripcionConceptoPadre; }
            set { SetProperty(ref _StrDescripcionConceptoPadre, value, "StrDescripcionConceptoPadre"); }
        }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, "NumIdConcepto"); }
        }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value, "StrDescripcionConcepto"); }
        }
        /// <summary>
        /// The unit of NumCantidad. A third, nullable unit id lives in IntIdumMaterial, and
        /// StrCodigoUM is text that no code here links to any of them.
        /// </summary>
        private int _IntIdUM;
        public int IntIdUM
        {
            get { return _IntIdUM; }
            set { SetProperty(ref _IntIdUM, value, "IntIdUM"); }
        }
        private string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value, "StrDescripcion"); }
        }
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, "NumCantidad"); }
        }
        private int _IntIdUmPrincipal;
        public int IntIdUmPrincipal
        {
            get { return _IntIdUmPrincipal; }
            set { SetProperty(ref _IntIdUmPrincipal, value, "IntIdUmPrincipal"); }
        }
        /// <summary>
        /// Not derived from NumCantidad: setting NumCantidad to 2 and leaving this unset reads as 2
        /// and 0, since neither setter updates the other.
        /// </summary>
        private decimal _NumCantidadPrincipal;
        public decimal NumCantidadPrincipal
        {
            get { return _NumCantidadPrincipal; }
            set { SetProperty(ref _NumCantidadPrincipal, value, "NumCantidadPrincipal"); }
        }
        /// <summary>
        /// Nullable and independent of NumIdConcepto; assigning one does not change the other.
        /// </summary>
        private decimal? _NumIdConceptoTmp;
        public decimal? NumIdConceptoTmp
        {
            get { return _NumIdConceptoTmp; }
            set { SetProperty(ref _NumIdConceptoTmp, value, "NumIdConceptoTmp"); }
        }
        /// <summary>
        /// A three-state flag: a check written as BitGrabar == true treats null as false, while
        /// !BitGrabar.HasValue finds rows where it was never set.
        /// </summary>
        private bool? _BitGrabar;
        public bool? BitGrabar
        {
            get { return _BitGrabar; }
            set { SetProperty(ref _BitGrabar, value, "BitGrabar"); }
        }
        private int? _IntIdumMaterial;
        public int? IntIdumMaterial
        {
            get { return _IntIdumMaterial; }
            set { SetProperty(ref _IntIdumMaterial, value, "IntIdumMaterial"); }
        }
        private string _StrCodigoUM;
        public string StrCodigoUM
        {
            get { return _StrCodigoUM; }
            set { SetProperty(ref _StrCodigoUM, value, "StrCodigoUM"); }
        }
        /// <summary>
        /// Both constants are nullable decimals, and under C# lifted operators arithmetic on a null
        /// one gives null, so 5 * null is null rather than 0.
        /// </summary>
        private decimal? _NumConstanteCif_Produccion;
        public decimal? NumConstanteCif_Produccion
        {
            get { return _NumConstanteCif_Produccion; }
            set { SetProperty(ref _NumConstanteCif_Produccion, value, "NumConstanteCif_Produccion"); }
        }
        private decimal? _NumConstanteMO_Produccion;
        public decimal? NumConstanteMO_Produccion
        {
            get { return _NumConstanteMO_Produccion; }
            set { SetProperty(ref _NumConstanteMO_Produccion, value, "NumConstanteMO_Produccion"); }
        }
        /// <summary>
        /// Nothing here stops BitEsCostoIndirectoCIF and BitEsManoDeObra from both being true; any
        /// exclusivity has to be enforced by callers.
        /// </summary>
        private bool? _BitEsCostoIndirectoCIF;
        public bool? BitEsCostoIndirectoCIF
        {
            get { return _BitEsCostoIndirectoCIF; }
            set { SetProperty(ref _BitEsCostoIndirectoCIF, value, "BitEsCostoIndirectoCIF"); }
        }
        private bool? _BitEsManoDeObra;
        public bool? BitEsManoDeObra
        {
            get { return _BitEsManoDeObra; }
            set { SetProperty(ref _BitEsManoDeObra, value, "BitEsManoDeObra"); }
        }
        private bool? _BitConstante;
        public bool? BitConstante
        {
            get { return _BitConstante; }
            set { SetProperty(ref _BitConstante, value, "BitConstante"); }
        }
    }
}
