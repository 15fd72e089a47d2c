/*
 * Payroll document states fixed at 0 (PorGenerar) through 5 (Transmitido).
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum EstadoDocumentoNomina
    {
        PorGenerar = 0,
        Vigente = 1,
        Reemplazado = 2,
        Eliminado = 3,
        Aprobado = 4,
        Transmitido = 5,
    }
}
