/*
 * Pairs the string StrIdDocumento with the decimal NumValorImpuesto, both freely settable, no
 * checks.
 */
namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumentoTotalImpuesto
    {
        public string StrIdDocumento { get; set; }

        public decimal NumValorImpuesto { get; set; }
    }
}
