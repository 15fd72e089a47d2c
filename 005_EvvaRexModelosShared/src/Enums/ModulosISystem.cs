namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Modules that the receipt printing treats apart. VentasPos is the module of that name in Modules; the other
    /// modules are not among this program's Modules, so their ids match no document module.
    /// </summary>
    public enum ModulosISystem
    {
        VentasPos = Modules.VentasPos,
        PosArmenia = 1001,
        VentasKiosko = 1002,
        CreditoWeb = 1003,
        PosFIC = 1004
    }
}
