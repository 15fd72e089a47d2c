namespace EvvaRex.Modelos.Shared.Inventario
{
    public enum TipoAjusteInventario
    {
        NoRequiereAjuste=0,
        Cantidad=1,
        Costo=2,
        CostoCantidad=3,
        SinAjuste = NoRequiereAjuste,
        DiferenciasCantidad = Cantidad,
        SoloCosto = Costo,
        Variacion = CostoCantidad,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        AsientoEnDosPasos = 4,
        AsientoEnUnPaso = 5,
        DosAsientosEnUnPaso_UnValor_Invertido = 6,
    }
}
