/*
 * Agent categories with explicit values; six has no member, and the last four members are aliases
 * that compare equal to their targets.
 */
namespace EvvaRex.Modelos.Shared.Agents
{
    public enum AgentType
    {
        Cartera      = 1,
        Inventarios  = 2,
        Documentos   = 3,
        MantenimientoBD = 4,
        EvvaRexNube   = 5,
        MantenimientoBloqueos = 7,
        /// <summary>
        /// An alias shares its target's numeric value, so Enum.ToString on that value may return
        /// either name.
        /// </summary>
        Inventario = Inventarios,
        Mantenimiento = MantenimientoBD,
        MantenimientoBloqueo = MantenimientoBloqueos,
        CustCare = EvvaRexNube
    }
}
