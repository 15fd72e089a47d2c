/*
 * Control states 0 to 5; the default value is SinProcesar, since Ninguno is 4.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public enum EstadoControlable
    {
        SinProcesar,
        Procesado,
        ProcesoParcial,
        Almacenada = 3,
        Ninguno = 4,
        Nuevo = 5,
    }
}
