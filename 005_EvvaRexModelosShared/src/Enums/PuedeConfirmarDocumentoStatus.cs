/*
 * Result of checking whether a document can be confirmed; PuedeConfirmar (0) is the default.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PuedeConfirmarDocumentoStatus
    {
        PuedeConfirmar=0,
        ConErrores=1,
        YaConfirmado=2
    }
}
