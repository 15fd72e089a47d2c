/*
 * Three price calculation methods numbered 1 to 3; zero matches none.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum MetodoCaluloPrecio
    {
        CostoPor1MasPorcentaje = 1,
        CostoDiv1MenosPorcentje,
        CostoUtilidad = 3,
    }
}
