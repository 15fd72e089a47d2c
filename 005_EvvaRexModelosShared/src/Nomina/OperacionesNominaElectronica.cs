/*
 * Electronic payroll operations, implicitly Ninguna 0 to Modificar 3.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum OperacionesNominaElectronica
    {
        Ninguna,
        Eliminar,
        Reemplazar,
        Modificar
    }
}
