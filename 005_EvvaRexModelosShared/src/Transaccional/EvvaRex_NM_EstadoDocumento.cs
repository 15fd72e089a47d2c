/*
 * Holds one document state as an int Id and a Descripcion, with no navigation properties.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_EstadoDocumento : BaseModel
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { this.SetProperty(ref _Descripcion, value); }
        }
    }
}
