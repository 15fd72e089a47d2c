/*
 * Defines a contract for reading and replacing an invoice's DIAN extension blocks, and an enum
 * with one version value.
 */
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions
{
    public interface IDianExtensionsWraperBase
    {
        InvoiceControlType InvoiceControl { get; set; }
        InvoiceSourceType InvoiceSource { get; set; }
        SoftwareProviderType SoftwareProvider { get; set; }
        /// <summary>
        /// Held as a UBL identifier type, unlike QRCode, which is a plain string.
        /// </summary>
        IdentifierType SoftwareSecurityCode { get; set; }
        AuthorizationProviderType AuthorizationProvider { get; set; }
        string QRCode { get; set; }
    }

    public enum DianVersion
    {
        V2_1
    }
}
