/*
 * Lists POS invoice printing modes; values start at 1, so 0 names none.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public enum PosInvoicePrintingMode
    {
        VfpConsultaSql = 1,
        WindowsInApp = 2,
        WindowsOposInApp = 3,
        WindowsOposInAppVirtualCom = 4
    }
}
