using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Value of a control tag group on an item, with the consecutive the group gave it.
    /// </summary>
    public class EvvaRex_ItemsControlTag : BaseModel
    {
        private decimal _NumConcepto;
        public decimal NumConcepto { get => _NumConcepto; set => SetProperty(ref _NumConcepto, value); }
        private int _NumGrupoTag;
        public int NumGrupoTag { get => _NumGrupoTag; set => SetProperty(ref _NumGrupoTag, value); }
        private string _NumValorTag;
        public string NumValorTag { get => _NumValorTag; set => SetProperty(ref _NumValorTag, value); }
        private decimal _NumValorConsecutivo;
        public decimal NumValorConsecutivo { get => _NumValorConsecutivo; set => SetProperty(ref _NumValorConsecutivo, value); }
    }
}
