using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Row of a configurable list (price lists, tills...): its code and the name it is known by.
    /// </summary>
    public class EvvaRex_ListasDetalle : BaseModel
    {
        private int _Codigo;
        public int Codigo { get => _Codigo; set => SetProperty(ref _Codigo, value); }
        private string _NombreCodigo;
        public string NombreCodigo { get => _NombreCodigo; set => SetProperty(ref _NombreCodigo, value); }
    }
}
