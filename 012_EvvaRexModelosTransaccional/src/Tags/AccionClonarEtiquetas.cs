/*
 * Tag cloning modes with implicit values in declaration order: SoloAgregarNuevas is 0 and
 * ForzarConicidenciaTotal is 1.
 */
namespace EvvaRex.Modelos.Transaccional.Tags
{
    public enum AccionClonarEtiquetas
    {
        SoloAgregarNuevas,

        ForzarConicidenciaTotal,
    }
}
