/*
 * Plain data holder carrying an integer list id plus decimal item id and value.
 */
namespace EvvaRex.BussinessObjects.ServiciosPublicosBO
{
    public class DatoPrecio
    {
        public int IntIdListaPrecios { get; set; }
        public decimal IdItem { get; set; }
        public decimal Valor { get; set; }
        public DatoPrecio() { }
    }
}
