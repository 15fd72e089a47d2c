/*
 * Per-transaction record of the pre-tax billed amount and whether taxes are included in it. Plain
 * properties only.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class RegistrosImpuestosInlcuidosClass
    {
        public decimal NumIdTransaccion { get; set; }
        public decimal NumValorfacturacionAntesImpuestos { get; set; }
        public bool BitImpuestosIncluidos { get; set; }
    }
}
