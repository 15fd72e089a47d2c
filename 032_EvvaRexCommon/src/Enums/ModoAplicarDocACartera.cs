/*
 * How a document is applied to a portfolio; Ninguno is 0, the default.
 */
namespace EvvaRex.Common.Enums
{
    public enum ModoAplicarDocACartera
    {
        Ninguno = 0,
        DocumentoFuenteCausacion = 1,
        Abono = 2,
        ModificarCausacion = 3
    }
}
