/*
 * Names four single command bytes under the ESC/POS namespace; the static readonly fields can't be
 * reassigned.
 */
namespace EvvaRex.Modelos.Shared.Printing.ESCPOS_NET
{
    public static class Ops
    {
        public static readonly byte Initialize = 0x40;
        public static readonly byte EnableDisable = 0x3D;
        public static readonly byte PaperCut = 0x56;
        public static readonly byte CashDrawerPulse = 0x70;

    }

    

}
