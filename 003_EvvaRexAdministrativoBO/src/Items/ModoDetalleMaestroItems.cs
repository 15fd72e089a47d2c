/*
 * Four modes, implicitly numbered 0 to 3 in declaration order.
 */
namespace EvvaRex.Administrativo.BO.Items
{
    public enum ModoDetalleMaestroItems
    {
        DetalleItem,
        Lista,
        SincronizarECommerce,
        TiposDeImpuestos
    }
}
