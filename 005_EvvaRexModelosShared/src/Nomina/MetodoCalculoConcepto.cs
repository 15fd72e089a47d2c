/*
 * Automatic each cycle (1) or manual (2); 0 names neither.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum MetodoCalculoConcepto
    {
        AutomaticoEnCadaCiclo = 1,
        Manual = 2
    }
}
