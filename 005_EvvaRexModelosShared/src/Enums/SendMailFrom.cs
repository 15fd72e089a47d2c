/*
 * Account an email is sent from, from Principal (0, the default) to UsuarioActual (4).
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum SendMailFrom
    {
        Principal=0,
        Cartera=1,
        FacturacionElectronica=2,
        Compras = 3,
        UsuarioActual =4
    }
}
