namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Inventory balance of one item in one warehouse, read from Merlin_INV_MaestroInventarios and
    /// kept in EngineDocument.SaldosInventario so every line of the document for the same item and
    /// warehouse draws on the same running quantity.
    /// </summary>
    public class EngineSaldoInventario
    {
        public int IntIdBodega { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public decimal NumCostoPromedioUnitario { get; set; }
        public decimal NumUltimoCosto { get; set; }
        public decimal NumId { get; set; }
    }
}
