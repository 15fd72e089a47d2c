namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// ESC/POS commands put around the text of a receipt row. The full command set sizes characters with GS !,
    /// the basic one with the print mode of ESC !, which printers of the basic set also take.
    /// </summary>
    public static class EscCmd
    {
        private const string Esc = "\u001B";
        private const string Gs = "\u001D";

        public static EscPosCommandSet CommandSetType { get; set; } = EscPosCommandSet.FullCommandSet;

        private static bool Full => CommandSetType == EscPosCommandSet.FullCommandSet;

        public static string InitializePrinter => Esc + "@";
        public static string BoldOn => Esc + "E\u0001";
        public static string BoldOff => Esc + "E\u0000";
        public static string DoubleOn => Full ? Gs + "!\u0011" : Esc + "!\u0030";
        public static string DoubleHOn => Full ? Gs + "!\u0001" : Esc + "!\u0010";
        public static string DoubleWOn => Full ? Gs + "!\u0010" : Esc + "!\u0020";
        public static string DoubleOff => Full ? Gs + "!\u0000" : Esc + "!\u0000";
    }
}
