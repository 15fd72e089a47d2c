/*
 * Pairs an IntIdTurno with a single nullable decimal total, with each setter delegating to
 * SetProperty from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_NM_Turnos_TiemposInactivos_Total : BaseModel
    {
        private int _IntIdTurno;
        public int IntIdTurno
        {
            get { return _IntIdTurno; }
            set { SetProperty(ref _IntIdTurno, value); }
        }
        /// <summary>
        /// This value is null until it is set, which distinguishes "no total" from a total of 0.
        /// </summary>
        private decimal? _NumTiempoTotal;
        public decimal? NumTiempoTotal
        {
            get { return _NumTiempoTotal; }
            set { SetProperty(ref _NumTiempoTotal, value); }
        }

        public Merlin_vw_NM_Turnos_TiemposInactivos_Total()
        {
        }
    }
   
}
