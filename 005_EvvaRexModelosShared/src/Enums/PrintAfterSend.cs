/*
 * Yes is 0 and so the default; NoImprimir and DoNotPrint are other names for No.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PrintAfterSend
    {
        Yes = 0,
        No=1,
        AskFirst = 2,
        NoImprimir = No,
        DoNotPrint = No,
    }
}
