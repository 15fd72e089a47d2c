/*
 * Warehouse types. Ninguno is declared out of order but still takes 0 and is the default value.
 * The others run 1 to 8.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoBodega
    {
        ProductoTerminado=1,
        ProductoEnProceso=2,
        MateriasPrimas=3,
        TodosLosTipos=4,
        /// <summary>No filter by warehouse type.</summary>
        Ninguno = 0,
        Productos = 5,
        Cliente = 6,
        Inventario = 7,
        SoloBodega = 8,
    }
}
