/*
 * Three production-order generation modes valued zero to two; the remaining five members are
 * aliases of these.
 */
namespace EvvaRex.Modelos.Shared
{
    public enum ModoGenerarOP
    {
        NoGenerar = 0,
        Manual = 1,
        Venta = 2,
        Ninguno = NoGenerar,
        NoGeneraOrdenProduccion = NoGenerar,
        OrdenProduccionManual = Manual,
        OrdenProduccionPorFactura = Venta,
        AlVender = Venta,
    }
}
