using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Item characteristic (class, line or group) found by its code.
    /// </summary>
    public class EvvaRex_CaracteristicasFacturacion : BaseModel
    {
        private int _NumIdCaracteristica;
        public int NumIdCaracteristica { get => _NumIdCaracteristica; set => SetProperty(ref _NumIdCaracteristica, value); }
        private string _strCodigo;
        public string strCodigo { get => _strCodigo; set => SetProperty(ref _strCodigo, value); }
    }
}
