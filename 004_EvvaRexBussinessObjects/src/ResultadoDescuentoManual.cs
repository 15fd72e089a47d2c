/*
 * Holds one discount calculation's base, rate and amount, plus the validation state gathered while
 * computing it.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{
    public class ResultadoDescuentoManual
    {
        public decimal Base { get; set; }

        public decimal PorcentajeOValorFijo { get; set; }

        public decimal Resultado { get; set; }

        public EstadoProceso EstadoValidar { get; set; }
    }
}
