/*
 * Models one zone type with an integer id, a string code and a description, all routed through the
 * base model's SetProperty. It has the same shape as the user-type model. The appointment headers
 * and contracts that use the zone are kept in two collections that the SQLite mapping skips, so
 * only the three scalar values form the table row.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_TipoZonaRips : BaseModel
    {
    
        /// <summary>
        /// Both collections begin empty, so callers can add related rows to a new zone without a
        /// null check.
        /// </summary>
        public EvvaRex_Salud_TipoZonaRips()
        {
            this.Merlin_Citas_Encabezado = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Citas_Encabezado>();
            this.Merlin_Contratos = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos>();
        }
        
        private int _IdTipoZona;
        public int IdTipoZona
        { get { return _IdTipoZona; } set { SetProperty(ref _IdTipoZona, value); } }

        /// <summary>
        /// Stored as text, unlike the numeric id.
        /// </summary>
        private string _CodigoTipoZona;
        public string CodigoTipoZona
        { get { return _CodigoTipoZona; } set { SetProperty(ref _CodigoTipoZona, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        private ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado { get {     
            return _Merlin_Citas_Encabezado; } set { SetProperty(ref _Merlin_Citas_Encabezado, value); } }
        
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos { get {     
            return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value); } }
        
    }
}
