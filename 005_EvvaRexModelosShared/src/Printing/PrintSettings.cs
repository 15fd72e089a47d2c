/*
 * Describes printer output: printer, paper, orientation and bin as raw strings, a copy count, a
 * forced format module and three layout flags, none of them validated.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class PrintSettings
    {
        public string Printer { get; set; }
        public string Paper { get; set; }
        public string Orientation { get; set; }
        public string Bin { get; set; }
        public short Copies { get; set; }
        public Modules ForcedFormatModule { get; set; }
        public bool IgnorePageSetup { get; set; }
        public bool UsePdfDefault { get; set; }
        public bool PrintOnRollPaper { get; set; }
    }
}
