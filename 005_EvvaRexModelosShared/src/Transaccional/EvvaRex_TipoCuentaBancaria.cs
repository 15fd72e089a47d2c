/*
 * Models one bank account type with a string id and a description set through the base model's
 * SetProperty. Its related records sit in an in-memory collection that the SQLite mapping ignores
 * and the constructor creates empty.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_TipoCuentaBancaria : BaseModel
	{
    
        public EvvaRex_TipoCuentaBancaria()
        {
            this.EvvaRex_NM_Contratos = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_Contratos>();
        }
        
        /// <summary>
        /// The key is a string, not a number, so lookups compare text.
        /// </summary>
        private string _Id;
        public string Id
        { get { return _Id; } set { SetProperty(ref _Id, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        private ObservableCollection<EvvaRex_NM_Contratos> _EvvaRex_NM_Contratos ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_NM_Contratos> EvvaRex_NM_Contratos { get {     
            return _EvvaRex_NM_Contratos; } set { SetProperty(ref _EvvaRex_NM_Contratos, value); } }
	}
}
