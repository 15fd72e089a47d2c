/*
 * Count of locations sharing one location type code.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
    public class UbicacionesPorTipo
    {
        public string StrTipoUbicacion { get; set; }
        public int Cantidad { get; set; }
    }
}
