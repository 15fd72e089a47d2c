/*
 * A bindable record of group and tag ids, a name, a flag for an attached value, an asset string
 * and a colour string, each stored in a private field and written through the inherited
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_BR_Tags : BaseModel
    {
        private int _IdGrupoTag;
        public int IdGrupoTag { get => _IdGrupoTag; set => SetProperty(ref _IdGrupoTag, value); }
        private int _IdTag;
        public int IdTag { get => _IdTag; set => SetProperty(ref _IdTag, value); }
        private string _NombreTag;
        public string NombreTag { get => _NombreTag; set => SetProperty(ref _NombreTag, value); }
        /// <summary>
        /// RequiereValorAdjunto is stored only; nothing here enforces it.
        /// </summary>
        private bool _RequiereValorAdjunto;
        public bool RequiereValorAdjunto { get => _RequiereValorAdjunto; set => SetProperty(ref _RequiereValorAdjunto, value); }
        private string _Asset;
        public string Asset { get => _Asset; set => SetProperty(ref _Asset, value); }
        private string _Color;
        public string Color { get => _Color; set => SetProperty(ref _Color, value); }
    }

}
