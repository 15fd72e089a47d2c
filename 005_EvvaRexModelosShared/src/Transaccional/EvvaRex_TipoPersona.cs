/*
 * Models one person type with a short id and a description set through the base model's
 * SetProperty. The contracts of that type sit in a collection that the constructor creates empty
 * and the SQLite mapping ignores.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_TipoPersona : BaseModel
    {
    
        public EvvaRex_TipoPersona()
        {
            this.Merlin_Contratos = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos>();
        }
        
        /// <summary>
        /// The id is a short, so values are limited to -32768 through 32767.
        /// </summary>
        private short _Id;
        public short Id
        { get { return _Id; } set { SetProperty(ref _Id, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos { get {     
            return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value); } }
    }
}
