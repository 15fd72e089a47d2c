/*
 * Holds one occupational risk level: an int Id, a NivelDeRiesgo label and a decimal Porcentaje. It
 * also keeps an in-memory list of the EvvaRex_NM_Cargos rows at that level, created empty by the
 * constructor.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_NivelesDeRiesgoLaboral : BaseModel
    {
        public EvvaRex_NM_NivelesDeRiesgoLaboral()
        {
            this.EvvaRex_NM_Cargos = new ObservableCollection<EvvaRex_NM_Cargos>();
        }
    
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private string _NivelDeRiesgo;
        public string NivelDeRiesgo
        {
            get { return _NivelDeRiesgo; }
            set { this.SetProperty(ref _NivelDeRiesgo, value); }
        }
    
        /// <summary>
        /// Stored as given with default 0. No code here fixes its scale, so whether 0.5 or 50 means
        /// a half is set by the code that fills it.
        /// </summary>
        private decimal _Porcentaje;
        public decimal Porcentaje
        {
            get { return _Porcentaje; }
            set { this.SetProperty(ref _Porcentaje, value); }
        }

        private ObservableCollection<EvvaRex_NM_Cargos> _EvvaRex_NM_Cargos;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_Cargos> EvvaRex_NM_Cargos
        {
            get { return _EvvaRex_NM_Cargos; }
            set { this.SetProperty(ref _EvvaRex_NM_Cargos, value); }
        }
    }
}
