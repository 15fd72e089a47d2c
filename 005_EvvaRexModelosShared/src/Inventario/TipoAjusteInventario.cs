/*
 * Inventory adjustment kinds 0 to 6; the first four have alias names, and CostoCantidad (3)
 * combines cost and quantity.
 */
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
        AsientoEnDosPasos = 4,
        AsientoEnUnPaso = 5,
        DosAsientosEnUnPaso_UnValor_Invertido = 6,
    }
}
