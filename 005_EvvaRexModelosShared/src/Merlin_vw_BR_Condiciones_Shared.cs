/*
 * Holds one condition: its group id and group description, its own id and the condition text, each
 * set through SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_vw_BR_Condiciones_Shared : BaseModel
    {
        /// <summary>
        /// A plain int, so every condition carries a group id, which is 0 when unset;
        /// Merlin_vw_BR_ConceptosFacturacion_Shared stores the matching id as int?.
        /// </summary>
        private int _intIdGrupoCondiciones;
        public int IntIdGrupoCondiciones
        {
            get => _intIdGrupoCondiciones;
            set => SetProperty(ref _intIdGrupoCondiciones, value);
        }

        private string _strCondicion;
        public string StrCondicion
        {
            get => _strCondicion;
            set => SetProperty(ref _strCondicion, value);
        }

        private int _intIdCondicion;
        public int IntIdCondicion
        {
            get => _intIdCondicion;
            set => SetProperty(ref _intIdCondicion, value);
        }

        private string _strDescripcionGrupo;
        public string StrDescripcionGrupo
        {
            get => _strDescripcionGrupo;
            set => SetProperty(ref _strDescripcionGrupo, value);
        }
    }
}
