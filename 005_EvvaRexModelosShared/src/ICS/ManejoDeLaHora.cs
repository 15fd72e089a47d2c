/*
 * Include the time (0) or not (1); Today is another name for NoIncluir.
 */
namespace EvvaRex.Modelos.Shared.ICS
{
    public enum ManejoDeLaHora
    {
        Incluir=0,
        NoIncluir=1,
        Today = NoIncluir
    }
}
