using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static class TerceroStringExtensions
    {
        /// <summary>
        /// The valid addresses found in a list typed by the user (separated by ";", "," or blanks),
        /// joined with ";" as CommonFuncs.IsValidMailList reads them; anything else in the text is
        /// dropped, so "a@b.co, x, c@d.co" gives "a@b.co;c@d.co". Null stays null.
        /// </summary>
        public static string GetValidMailsFromString(this string text)
        {
            if (text == null) return null;
            var validos = text.Split(new[] { ';', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(m => m.IsValidEmail());
            return string.Join(";", validos);
        }
    }
}
