/*
 * Models one rental period type: a decimal id, a description, a length and a pickup grace time in
 * minutes, a flag for placing the grace time on the next calendar day, and an integer unit id.
 * Each value is stored through the base model's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_TipoPeriodoAlquiler: BaseModel
	{
        
        private decimal _Id;
        public decimal Id
        { get { return _Id; } set { SetProperty(ref _Id, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        /// <summary>
        /// Both minute values are decimals, so fractional minutes can be stored; the period length
        /// and the grace time are kept apart rather than summed here.
        /// </summary>
        private decimal _MinutosTotales;
        public decimal MinutosTotales
        { get { return _MinutosTotales; } set { SetProperty(ref _MinutosTotales, value); } }
        
        private decimal _MinutosGraciaRecogida;
        public decimal MinutosGraciaRecogida
        { get { return _MinutosGraciaRecogida; } set { SetProperty(ref _MinutosGraciaRecogida, value); } }
        
        private bool _TiempoGraciaEnDiaCalendarioSiguiente;
        public bool TiempoGraciaEnDiaCalendarioSiguiente
        { get { return _TiempoGraciaEnDiaCalendarioSiguiente; } set { SetProperty(ref _TiempoGraciaEnDiaCalendarioSiguiente, value); } }
        
        private int _IntIdUM;
        public int IntIdUM
        { get { return _IntIdUM; } set { SetProperty(ref _IntIdUM, value); } }
    }
}
