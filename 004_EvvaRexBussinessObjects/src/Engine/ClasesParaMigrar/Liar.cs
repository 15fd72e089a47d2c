/*
 * Yes/no flag with explicit values: Si is 1, No is 0.
 */
namespace EvvaRex.BussinessObjects.Engine.ClasesParaMigrar
{
    public enum Liar
    {
        Si = 1,
        No = 0,
    }
}
