using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    /// <summary>
    /// One row of the exogenous-report withholding query: the total withheld (Valor) for one
    /// withholding type (Tipo, the IntIdTipoRetencion column).
    /// </summary>
    public class InfoRetencion
    {
        public TipoRetencion Tipo { get; set; }
        public decimal Valor { get; set; }
    }
}
