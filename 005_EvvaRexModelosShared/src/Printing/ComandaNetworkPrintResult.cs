/*
 * Pairs an overall EstadoProceso with a list of per-CEN print outcomes; both are created when the
 * object is built, so a new result never holds null for either.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class ComandaNetworkPrintResult
    {
        public EstadoProceso Estado { get; set; } = new EstadoProceso();

        public List<ComandaCenPrintOutcome> Outcomes { get; set; } = new List<ComandaCenPrintOutcome>();
    }
}
