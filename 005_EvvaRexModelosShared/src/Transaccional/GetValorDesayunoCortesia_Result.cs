using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Row that dbo.PR_ABH_INFO_DESAYUNOS_CORTESIA returns: the price of the courtesy breakfast.
    /// </summary>
    public class GetValorDesayunoCortesia_Result : BaseModel
    {
        private decimal _Price;
        public decimal Price { get => _Price; set => SetProperty(ref _Price, value); }
    }
}
