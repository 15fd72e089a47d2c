using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A person type of the third parties (Merlin_Contratos.NumContratoTipoPersonaNumero) and the
    /// group it belongs to (TipoPersona: natural or juridical).
    /// </summary>
    public class Merlin_Tipos_Persona : BaseModel
    {
        private decimal _NumIdTipoPersona;
        public decimal NumIdTipoPersona { get => _NumIdTipoPersona; set => SetProperty(ref _NumIdTipoPersona, value); }

        private int _NumTipoPersonaGrupo;
        public int NumTipoPersonaGrupo { get => _NumTipoPersonaGrupo; set => SetProperty(ref _NumTipoPersonaGrupo, value); }
    }
}
