/*
 * Holds one price of an item in a list: the int list id, a decimal price id and the billed value.
 */
namespace EvvaRex.Modelos.Shared.Items
{

    public class PrecioSistema
    {
        public int IntIdLista { get; set; }

        public decimal NumIdPrecio { get; set; }

        public decimal NumValorFacturacion { get; set; }
    }
}
