/*
 * Summary levels EstadoProceso derives from its entries: errors, valid, warnings only.
 */
namespace EvvaRex.Apps.Modelos.Base
{
    public enum IndicadorEstado
    {
        IsNotValid, IsValid, IsWarning
    }
}
