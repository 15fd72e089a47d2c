/*
 * Pairs two appointment states: NumIdEstadoInicial and NumIdEstadoTransicion hold int ids of
 * Merlin_Citas_Estados, and BitRequiereSupervisor is an optional flag. The two [Ignore] references
 * share one type and stay null until code sets them.
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;



    
    public class Merlin_Citas_Estados_Transiciones  : BaseModel  
    {
        int _NumIdEstadoInicial;
        public int NumIdEstadoInicial
        {
            get { return _NumIdEstadoInicial; }
            set { SetProperty(ref _NumIdEstadoInicial , value); }
        }
        int _NumIdEstadoTransicion;
        public int NumIdEstadoTransicion
        {
            get { return _NumIdEstadoTransicion; }
            set { SetProperty(ref _NumIdEstadoTransicion , value); }
        }
        /// <summary>
        /// Nullable bool: null means the flag was never set, and code must handle it apart from
        /// false.
        /// </summary>
        bool? _BitRequiereSupervisor;
        public bool? BitRequiereSupervisor
        {
            get { return _BitRequiereSupervisor; }
            set { SetProperty(ref _BitRequiereSupervisor , value); }
        }
        Merlin_Citas_Estados _Merlin_Citas_Estados;
        [Ignore]
        public virtual Merlin_Citas_Estados Merlin_Citas_Estados
        {
            get { return _Merlin_Citas_Estados; }
            set { SetProperty(ref _Merlin_Citas_Estados , value); }
        }
        /// <summary>
        /// Second reference of the same type; nothing here ties it or the one above to a particular
        /// id field.
        /// </summary>
        Merlin_Citas_Estados _Merlin_Citas_Estados1;
        [Ignore]
        public virtual Merlin_Citas_Estados Merlin_Citas_Estados1
        {
            get { return _Merlin_Citas_Estados1; }
            set { SetProperty(ref _Merlin_Citas_Estados1 , value); }
        }
    }
}
