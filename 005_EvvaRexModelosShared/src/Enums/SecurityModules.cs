/*
 * Names sixteen modules, numbered 0 (Administrativo, the default) to 15; SecurityFlags passes one
 * to each SecurityFlagGroup.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum SecurityModules
    {
        Administrativo,
        Demanda,
        Tesoreria,
        Contratos,
        Salud,
        Exportaciones,
        Contabilidad,
        Citas,
        Acopio,
        Inventarios,
        Cartera,
        Utilidades,
        ABH,
        General,
        GestionDocumentos,
        CuentaCorriente,
    }
}
