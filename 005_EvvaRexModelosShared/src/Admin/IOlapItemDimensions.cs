/*
 * String dimensions that describe an item: its identifier, class, line, group and barcode.
 */
namespace EvvaRex.Modelos.Shared.Admin
{
    public interface IOlapItemDimensions
    {
        string Item { get; set; }
        string Clase { get; set; }
        string Linea { get; set; }
        string Grupo { get; set; }
        string CodigoBarras { get; set; }
    }
}
