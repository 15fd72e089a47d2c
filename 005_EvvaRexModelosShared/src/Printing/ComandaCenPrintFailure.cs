/*
 * Holds the id, name and error message of one CEN whose print failed; both strings start empty
 * rather than null.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public class ComandaCenPrintFailure
    {
        public int IntIdCEN { get; set; }

        public string StrNombreCEN { get; set; } = string.Empty;

        public string Message { get; set; } = string.Empty;
    }
}
