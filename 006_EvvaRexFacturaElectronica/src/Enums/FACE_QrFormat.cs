/*
 * Two QR formats: Url is 0 and Text is implicitly 1.
 */
namespace EvvaRex.FacturaElectronica.Enums
{
    public enum FACE_QrFormat
    {
        Url = 0,
        Text
    }
}
