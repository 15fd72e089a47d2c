/*
 * Entry types; Advertencia and Info never make a state invalid.
 */
namespace EvvaRex.Apps.Modelos.Base
{
    public enum TipoInconsistencia
    {
        Inconsistencia, Advertencia, ErrorCritico, Info
    }
}
