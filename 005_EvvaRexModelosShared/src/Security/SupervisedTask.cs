/*
 * Four tasks numbered 0–3, whose values differ from same-named SecurityFlags members
 * (AnularDocumento: 0 versus 15).
 */
namespace EvvaRex.Modelos.Shared.Security
{
    public enum SupervisedTask
    {
        AnularDocumento,
        OtorgarDescuento,
        OtorgarObsequio,
        TrasladarPosCxC,
    }
}
