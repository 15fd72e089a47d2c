/*
 * Describes one kind of person who attends an appointment detail, with an integer id and a
 * description set through the base model's SetProperty. The details that refer to it are held in
 * an in-memory collection that the SQLite attribute keeps out of the table.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_TipoPersonaQueAtiende : BaseModel
    {
    
        /// <summary>
        /// Starts that collection empty, so it is never null on a new object.
        /// </summary>
        public EvvaRex_Salud_TipoPersonaQueAtiende()
        {
            this.Merlin_Citas_Detalle = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Citas_Detalle>();
        }
        
        private int _IdTipoPersona;
        public int IdTipoPersona
        { get { return _IdTipoPersona; } set { SetProperty(ref _IdTipoPersona, value); } }
        
        private string _DescripcionTipoPersona;
        public string DescripcionTipoPersona
        { get { return _DescripcionTipoPersona; } set { SetProperty(ref _DescripcionTipoPersona, value); } }
        
        private ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle { get {     
            return _Merlin_Citas_Detalle; } set { SetProperty(ref _Merlin_Citas_Detalle, value); } }
        
    }
}
