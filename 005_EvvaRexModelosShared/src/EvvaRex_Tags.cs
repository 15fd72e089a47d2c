/*
 * Describes one tag: a group id, its own id, a display name, a flag for whether an attached value
 * is required, and two strings named Asset and Color, all set through SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_Tags : BaseModel
    {
        private int _idGrupoTag;
        public int IdGrupoTag
        {
            get => _idGrupoTag;
            set => SetProperty(ref _idGrupoTag, value);
        }

        private int _idTag;
        public int IdTag
        {
            get => _idTag;
            set => SetProperty(ref _idTag, value);
        }

        private string _nombreTag;
        public string NombreTag
        {
            get => _nombreTag;
            set => SetProperty(ref _nombreTag, value);
        }

        /// <summary>
        /// Defaults to false, so a tag created without setting it does not require an attached
        /// value.
        /// </summary>
        private bool _requiereValorAdjunto;
        public bool RequiereValorAdjunto
        {
            get => _requiereValorAdjunto;
            set => SetProperty(ref _requiereValorAdjunto, value);
        }

        private string _asset;
        public string Asset
        {
            get => _asset;
            set => SetProperty(ref _asset, value);
        }

        /// <summary>
        /// A plain string with no format check here; any text, or null, is stored as given.
        /// </summary>
        private string _color;
        public string Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }
    }
}
