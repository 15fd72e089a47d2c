using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A payment projected by an internal note on another document (StrIdDocumentoSource), with
    /// its amount.
    /// </summary>
    public class Merlin_MovimientoDocumentosFacturacion_Enc_CnlAddTempPag : BaseModel
    {
        private string _StrIdDocumentoSource;
        public string StrIdDocumentoSource { get => _StrIdDocumentoSource; set => SetProperty(ref _StrIdDocumentoSource, value); }

        private decimal _MnyValor;
        public decimal MnyValor { get => _MnyValor; set => SetProperty(ref _MnyValor, value); }
    }
}
