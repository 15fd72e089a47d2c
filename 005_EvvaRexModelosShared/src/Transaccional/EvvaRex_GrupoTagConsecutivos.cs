using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Current consecutive of a tag group; each new item tag takes it and the group moves on by one.
    /// </summary>
    public class EvvaRex_GrupoTagConsecutivos : BaseModel
    {
        private int _IdGrupoTag;
        public int IdGrupoTag { get => _IdGrupoTag; set => SetProperty(ref _IdGrupoTag, value); }
        private decimal? _NumConsecutivoActual;
        public decimal? NumConsecutivoActual { get => _NumConsecutivoActual; set => SetProperty(ref _NumConsecutivoActual, value); }
    }
}
