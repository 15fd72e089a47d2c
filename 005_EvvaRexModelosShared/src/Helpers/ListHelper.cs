/*
 * Helpers for string and generic lists: comparing two string lists, joining items into one text,
 * splitting comma text, and cutting a sequence into pages. GetPages builds every page eagerly into
 * lists, while Paginate walks the source once and yields read-only pages lazily.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Helpers
{
    public static class ListHelper
    {
        /// <summary>
        /// The sizes must match, and then each item of List1 must have a match in List2, ignoring
        /// case and outer spaces. Matches are not counted, so ["a","a","b"] and ["a","b","b"]
        /// compare equal. A null item or a null list throws.
        /// </summary>
        public static bool CompareStringLists(List<string> List1, List<string> List2)
        {
            bool result = true;

            if (List1.Count() != List2.Count())
                result = false;
            else
            {
                foreach (var item in List1)
                {
                    if (List2.Where(x => x.ToLower().Trim() == item.ToLower().Trim()).FirstOrDefault() == null)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Joins items with the separator (commas unless told), e.g. ["x "," y"] with enclose gives
        /// 'x','y'. Items are trimmed only when enclosed.
        /// </summary>
        public static string StringListToString(List<string> List, bool enclose = false, string encloseChar = "'", string separador = ",")
        {
            string strList = string.Empty;
            foreach (var item in List)
            {
                if (enclose)
                    strList += string.IsNullOrEmpty(strList) ? encloseChar + item.Trim() + encloseChar : separador + encloseChar + item.Trim() + encloseChar;
                else
                    strList += string.IsNullOrEmpty(strList) ? item : separador + item;
            }
            return strList;
        }

        /// <summary>
        /// Joins the numbers with the separator, each in quotes when enclose is set; a null list gives an empty text.
        /// </summary>
        public static string NumberListToString<T>(List<T> List, bool enclose = false, string separador = ",")
        {
            if (List == null)
                return string.Empty;
            return string.Join(separador, List.Select(s => enclose ? "'" + s + "'" : s.ToString()));
        }

        /// <summary>
        /// Empty parts are kept: "a,,b" gives ["a","","b"]. A null text throws.
        /// </summary>
        public static List<string> ComaSepToListString(string list, char sep = ',')
        {
            return list.Split(sep).ToList();

        }


        /// <summary>
        /// Expects a positive pageLength, since nro advances by take on each pass. With 7 items and
        /// a length of 3, take stays 3 and Take clamps the last page, giving pages of 3, 3 and 1
        /// items.
        /// </summary>
        public static List<List<T>> GetPages<T>(this List<T> data, int pageLength)
        {
            List<List<T>> paginas = new List<List<T>>();

            var nro = 0;
            var nroEnLista = data.Count();
            var resto = nroEnLista;

            var take = pageLength;
            while (nro < nroEnLista)
            {
                if (resto <= pageLength)
                    take = resto;
                else
                    take = pageLength;

                var lista = data.Skip(nro).Take(take).ToList();
                paginas.Add(lista);
                nro += take;
            }

            return paginas;
        }


        public static IEnumerable<IEnumerable<T>> Paginate<T>(this IEnumerable<T> source, int pageSize)
        {
            // Each page starts with the item MoveNext just reached, then fills up to pageSize.
            // With 7 items and a size of 3 it yields pages of 3, 3 and 1, and an empty source
            // yields no page. Pages are produced only as the caller enumerates.
            using (var enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var currentPage = new List<T>(pageSize) { enumerator.Current };
                    while (currentPage.Count < pageSize && enumerator.MoveNext())
                    {
                        currentPage.Add(enumerator.Current);
                    }

                    yield return new ReadOnlyCollection<T>(currentPage);
                }
            }
        }
    }
}
