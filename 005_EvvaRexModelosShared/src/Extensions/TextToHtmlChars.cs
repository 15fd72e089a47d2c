/*
 * Pairs a letter string (Special) with its HTML string (Html); the constructor sets both, and both
 * remain settable afterwards.
 */
namespace EvvaRex.Modelos.Shared.Extensions
{
    public class TextToHtmlChars
    {
        public TextToHtmlChars(string letter, string html)
        {
            Special = letter;
            Html = html;
        }
        public string Special
        {
            get;set;
        }
        public string Html
        {
            get; set;
        }
    }
}
