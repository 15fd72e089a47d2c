/*
 * Signer roles with explicit numbers; EMISOR is 0, so it is the default.
 */
namespace EvvaRex.FacturaElectronica.FirmaElctronica
{
    public enum RolFirmante
    {
        EMISOR = 0,
        PROVEEDOR_TECNOLOGICO = 1,
    }
}
