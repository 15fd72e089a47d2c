namespace EvvaRex.BussinessObjects.Inventario
{
    /// <summary>
    /// How many serials a detail line still needs: the typed quantity less the serials it holds
    /// (negative when the quantity dropped).
    /// </summary>
    public struct SerialesRequeridosX
    {
        public decimal countNuevos;
    }
}
