/*
 * Declares four named cases with explicit integer values from zero to three.
 */
namespace EvvaRex.BussinessObjects.Inventory
{
    public enum TipoReproceso
    {
        Estandar = 0,
        Descorche = 1,
        Produccion = 2,
        DevVentas = 3
    }
}
