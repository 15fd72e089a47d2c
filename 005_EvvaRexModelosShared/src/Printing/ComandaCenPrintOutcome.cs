/*
 * Records how printing went on one CEN: its id and name, a success flag, and a message, with both
 * strings starting empty rather than null.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public class ComandaCenPrintOutcome
    {
        public int IntIdCEN { get; set; }

        public string StrNombreCEN { get; set; } = string.Empty;

        public bool Success { get; set; }

        public string Message { get; set; } = string.Empty;
    }
}
