/*
 * Lists cartera processing states, numbered from SinProcesar (0) to Error (6).
 */
namespace EvvaRex.Modelos.Shared.Cartera
{
    public enum EstadoProcesoCartera
    {
        SinProcesar,
        Preparado,
        Procesando,
        Procesado,
        Guardando,
        Guardado,
        Error
    }

}
