using System.Text;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.Domilink
{
    /// <summary>
    /// Names sent to the shop's media library (WordPress) as file names of an address.
    /// </summary>
    public static class WebStringExtensions
    {
        /// <summary>
        /// The name without accents, with each character other than a letter, digit, '.', '-' or '_'
        /// turned into '-': "Café con leche.jpg" gives "Cafe-con-leche.jpg".
        /// </summary>
        public static string GetWebAcceptableString(this string text)
        {
            if (text == null)
                return null;
            var sb = new StringBuilder();
            foreach (var c in text.RemoveDiacritics())
                sb.Append((c < 128 && char.IsLetterOrDigit(c)) || c == '.' || c == '-' || c == '_' ? c : '-');
            return sb.ToString();
        }
    }
}
