/*
 * Pairs a template id with a group id, both decimal, with no navigation members and no check in
 * this class that the pair is unique.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas_Seguridad : BaseModel
    {
        private decimal _NumIdPlantilla;
        public decimal NumIdPlantilla
        {
            get => _NumIdPlantilla;
            set => SetProperty(ref _NumIdPlantilla, value);
        }

        private decimal _GrpId;
        public decimal GrpId
        {
            get => _GrpId;
            set => SetProperty(ref _GrpId, value);
        }

        public Merlin_Plantillas_Seguridad()
        {
        }
    }
}
