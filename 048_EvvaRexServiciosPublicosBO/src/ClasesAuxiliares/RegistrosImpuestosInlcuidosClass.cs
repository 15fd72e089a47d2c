/*
 * Plain data carrier linking a transaction id to its pre-tax amount and a tax-included flag.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class RegistrosImpuestosInlcuidosClass
    {
        public decimal NumIdTransaccion { get; set; }
        public decimal NumValorfacturacionAntesImpuestos { get; set; }
        public bool BitImpuestosIncluidos { get; set; }

    }
}
