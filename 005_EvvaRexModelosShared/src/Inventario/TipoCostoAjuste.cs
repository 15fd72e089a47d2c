namespace EvvaRex.Modelos.Shared.Inventario
{
    /// <summary>
    /// Cost an inventory adjustment line is entered with: the item's last cost, or zero otherwise.
    /// </summary>
    public enum TipoCostoAjuste
    {
        UltimoCosto = 1,
    }
}
