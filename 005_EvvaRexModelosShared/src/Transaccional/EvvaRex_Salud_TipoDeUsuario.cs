/*
 * Holds one user-type row, an integer id and a description, as a bindable model whose setters all
 * go through the base model's SetProperty. Two collections hold the appointment headers and
 * contracts linked to this type. The SQLite mapping ignores both, so they live only in memory and
 * are never read from or written to the table.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_TipoDeUsuario : BaseModel
    {
    
        /// <summary>
        /// Starts both collections empty, so code reading them on a new instance gets an empty list
        /// rather than null; a later setter can still replace them, null included.
        /// </summary>
        public EvvaRex_Salud_TipoDeUsuario()
        {
            this.Merlin_Citas_Encabezado = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Citas_Encabezado>();
            this.Merlin_Contratos = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos>();
        }
        
        private int _IdTipoUsuario;
        public int IdTipoUsuario
        { get { return _IdTipoUsuario; } set { SetProperty(ref _IdTipoUsuario, value); } }
        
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
