/*
 * Lists the ways tags can be cloned; AgregarNuevas and ForzarCoincidencia are aliases sharing the
 * values 0 and 1.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public enum AccionClonarEtiquetas
    {
        SoloAgregarNuevas,
        ForzarConicidenciaTotal,
        ClonarTodasPredeterminadas = 2,
        AgregarNuevas = SoloAgregarNuevas,
        ForzarCoincidencia = ForzarConicidenciaTotal,
    }
}
