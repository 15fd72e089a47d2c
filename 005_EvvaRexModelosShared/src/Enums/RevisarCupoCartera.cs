/*
 * Credit limit to check: none (0, the default), CxC or CxP.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum RevisarCupoCartera
    {
        No=0,
        CxC=1,
        CxP=2
    }
}
