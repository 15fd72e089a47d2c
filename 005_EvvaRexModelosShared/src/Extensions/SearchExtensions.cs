using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class SearchExtensions
    {
        /// <summary>
        /// Strips accents and lowercases, so "Canción" and "cancion" match.
        /// </summary>
        public static string NormalizeForSearch(this string text)
        {
            return text.RemoveDiacritics().ToLower();
        }
        /// <summary>
        /// Consume <see cref="ISearchable"/> objetos, <see cref="ISearchable"/> provee los elementos necesarios para
        /// realizar busquedas pseudo inteligentes
        /// </summary>
        public static IEnumerable<T> LocalSearch<T>(this IEnumerable<T> availableItems, string textToSeaerch) where T : ISearchable
        {
            // A blank query returns the input unfiltered.
            if (textToSeaerch.IsNullOrEmptyOrWhiteSpace()) return availableItems;
            textToSeaerch = textToSeaerch.NormalizeForSearch();
            // Every space-separated word must appear somewhere in the key, in any order.
            var filtros = textToSeaerch.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The key is lowercased and stripped of accents like the query, so an accented key
            // matches the accent-free query term.
            return availableItems.Where(i => filtros.All(c => i.SearchKey.NormalizeForSearch().Contains(c)));
        }
        public static List<T> LocalSearch<T>(this List<T> availableItems, string textToSeaerch) where T : ISearchable
        {
            if (textToSeaerch.IsNullOrEmptyOrWhiteSpace()) return availableItems;
            textToSeaerch = textToSeaerch.NormalizeForSearch();
            var filtros = textToSeaerch.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return availableItems.Where(i => filtros.All(c => i.SearchKey.NormalizeForSearch().Contains(c))).ToList();
        }

    }
}
