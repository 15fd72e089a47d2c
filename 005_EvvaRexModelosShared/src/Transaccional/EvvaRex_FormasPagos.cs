using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Payment means as the billing catalogue codes them; purchase imports find the code by its description.
    /// </summary>
    public class EvvaRex_FormasPagos : BaseModel
    {
        private int _Codigo;
        public int Codigo { get => _Codigo; set => SetProperty(ref _Codigo, value); }
        private string _strDescripcion;
        public string strDescripcion { get => _strDescripcion; set => SetProperty(ref _strDescripcion, value); }
    }
}
