/*
 * Pairs a ReglasCalculoConceptos id with an asynchronous and a synchronous delegate over the same
 * five inputs; either may be left null, and nothing here chooses which one runs.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class ReglaCalculoConcepto
    {
        public ReglasCalculoConceptos IdRegla { get; set; }
        public Func<NominaDocument, NominaIndividual, EvvaRex_NM_ConceptosDeNomina, EvvaRex_NM_Novedades, EvvaRex_NM_OtrasDeducciones, Task> CalcularAsync { get; set; }
        public Action<NominaDocument, NominaIndividual, EvvaRex_NM_ConceptosDeNomina, EvvaRex_NM_Novedades, EvvaRex_NM_OtrasDeducciones> Calcular { get; set; }
    }
}
