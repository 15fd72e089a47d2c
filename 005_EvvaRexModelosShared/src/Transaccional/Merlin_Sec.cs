using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Last number handed out for one table of one company (a sequence).
    /// </summary>
    public class Merlin_Sec : BaseModel
    {
        private string _StrCodigoEmpresa;
        public string StrCodigoEmpresa { get => _StrCodigoEmpresa; set => SetProperty(ref _StrCodigoEmpresa, value); }

        private string _StrNombreTabla;
        public string StrNombreTabla { get => _StrNombreTabla; set => SetProperty(ref _StrNombreTabla, value); }

        private decimal _NumSecuencia;
        public decimal NumSecuencia { get => _NumSecuencia; set => SetProperty(ref _NumSecuencia, value); }
    }
}
