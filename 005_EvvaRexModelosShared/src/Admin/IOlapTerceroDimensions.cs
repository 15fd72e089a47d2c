/*
 * String dimensions for a third party: customer id and name, sales channel and contact
 * information.
 */
namespace EvvaRex.Modelos.Shared.Admin
{
    public interface IOlapTerceroDimensions
    {
        string IdCliente { get; set; }
        string NombreCliente { get; set; }
        string CanalVentas { get; set; }
        string InfoContactoTercero { get; set; }
    }
}
