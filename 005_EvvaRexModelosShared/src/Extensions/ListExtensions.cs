/*
 * Helpers over lists and sequences: joining strings or numbers into delimited text and splitting
 * text back, case-insensitive comparison, paging, shortcut labels for IShortCut items, tooltip
 * lines and collection copies. No method shares state with another, and those that change a list
 * change it in place.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class ListExtensions
    {
        public static List<ToolTipLine> StringListToToolTip(this List<string> list)

        {
            list = list != null ? list : new List<string>();
            var toolTipLin = new List<ToolTipLine>();
            var count = 1;
            foreach (var item in list)
            {
                toolTipLin.Add(new ToolTipLine() { Id = count, Value = item });
                count++;
            }
            return toolTipLin;
        }

        /// <summary>
        /// True when the counts match and each List1 item equals some List2 item after lowercasing
        /// and trimming, so [" A","b"] matches ["a","B "].
        /// </summary>
        public static bool CompareStringLists(this List<string> List1, List<string> List2)
        {
            bool returnMe = true;
            if (List1.Count() != List2.Count())
                returnMe = false;
            else
            {
                foreach (var item in List1)
                {
                    if (List2.Where(x => x.ToLower().Trim() == item.ToLower().Trim()).FirstOrDefault() == null)
                    {
                        returnMe = false;
                        break;
                    }
                }
            }
            return returnMe;
        }
        /// <summary>
        /// Removes the first occurrence of each toRemove item and ignores absent ones; the lock
        /// only excludes code that locks the same list instance.
        /// </summary>
        public static void RemoveRange<T>(this List<T> lst, List<T> toRemove)
        {
            lock (lst)
            {
                foreach (var item in toRemove)
                {
                    lst.Remove(item);
                }
            }
        }
        public static string StringListToString(this List<string> List, bool enclose = false, string encloseChar = "'", string listSeparator = ",", bool trim = false)
        {
            var returnme = string.Empty;
            foreach (var s in List)
            {
                var nelem = trim ? s.Trim() : s;
                // The separator is added unless the result is still empty, so with enclose
                // ["a","b"] gives "'a','b'", while without it a leading empty item adds nothing:
                // ["","b"] gives "b".
                if (enclose)
                    returnme += string.IsNullOrEmpty(returnme) ? encloseChar + nelem + encloseChar : listSeparator + encloseChar + nelem + encloseChar;
                else
                    returnme += string.IsNullOrEmpty(returnme) ? nelem : listSeparator + nelem;

            }
            return returnme;
        }
        public static string StringListToText(this List<string> List)
        {
            var returnme = string.Empty;
            foreach (var s in List)
            {
                // Each item gets a newline before it, so ["a","b"] gives "\na\nb".
                returnme = returnme + "\n" + s;
            }
            return returnme;
        }
        public static string NumberListToString<T>(this List<T> List, string separador = ",")
        {
            // A null list gives an empty string; each item uses its own ToString, so number text
            // follows the current culture.
            if (List == null)
                return string.Empty;
            var returnme = string.Empty;
            foreach (var s in List)
            {
                returnme += string.IsNullOrEmpty(returnme) ? s.ToString() : separador + s.ToString();
            }
            return returnme;
        }
        public static List<string> ComaSepToListString(this string list, char sep = ',')
        {
            // Parts are not trimmed and empty parts are kept: "a, b," gives "a", " b" and "".
            return list.Split(sep).ToList();
        }
        public static List<T> ComaSepToNumList<T>(this string list, char sep = ',')
        {
            var resultType = typeof(T);
            var returnme = new List<T>();
            var listString = list.Split(sep).ToList();
            foreach (var l in listString)
            {
                // Convert.ChangeType parses with the current culture; a part that does not
                // convert, such as the empty one in "1,,2", throws.
                returnme.Add((T)Convert.ChangeType(l, resultType));
            }
            return returnme;
        }
        public static List<List<T>> GetPages<T>(this List<T> data, int pageLength)
        {
            List<List<T>> output = new List<List<T>>();
            int index = 0;
            int dataCount = data.Count();
            int remaining = dataCount;
            int length = pageLength;
            while (index < dataCount)
            {
                // remaining keeps the total count, so each page asks for pageLength items once the
                // total exceeds it, and Take stops at the end: 5 items with pageLength 2 give
                // pages of 2, 2 and 1.
                if (remaining > pageLength)
                    length = pageLength;
                else
                    length = remaining;
                var pagedTemp = data.Skip(index).Take(length).ToList();
                output.Add(pagedTemp);
                index += length;
            }
            return output;
        }
        public static IEnumerable<IEnumerable<T>> Paginate<T>(this IEnumerable<T> source, int pageSize)
        {
            // Lazy and single-pass: pages are built as the caller asks, and each one starts with
            // the item just reached, so no page is empty.
            using (var enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    List<T> currentPage = new List<T>(pageSize) { enumerator.Current };
                    while (currentPage.Count < pageSize
                            && enumerator.MoveNext())
                        currentPage.Add(enumerator.Current);

                    yield return new ReadOnlyCollection<T>(currentPage);
                }
            }
        }

        public static void AsignShortCut<T>(this IList<T> listToAsignShortCut, int start = 0) where T : IShortCut
        {
            var list = listToAsignShortCut.Cast<IShortCut>().ToList();
            // Only the first nine items are labelled, with index plus start as text: start 1 gives
            // "1" to "9".
            for (int i = 0; i < 9; i++)
            {
                if (i < list.Count)
                    list[i].ShortCut = (i + start).ToString();
                else
                    return;
            }
        }
        public static List<string> GetShortCuts<T>(this IList<T> listToAsignShortCut) where T : IShortCut
        {
            List<string> returnMe;
            try
            {
                // A null list or any exception gives an empty list; items without a shortcut are
                // skipped.
                returnMe = listToAsignShortCut == null ? new List<string>() : listToAsignShortCut.Cast<IShortCut>().ToList().Where(x => x.ShortCut != null).Select(s => s.ShortCut).ToList();
            }
            catch
            {
                returnMe = new List<string>();
            }
            return returnMe;
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) => new ObservableCollection<T>(source);

        /// <summary>
        /// A detached copy of the items: the copy does not follow later changes of the source.
        /// </summary>
        public static List<T> ToDList<T>(this IEnumerable<T> source) => new List<T>(source);

        /// <summary>
        /// Runs the asynchronous action on each item in turn, each one after the previous has ended.
        /// </summary>
        public static async System.Threading.Tasks.Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, System.Threading.Tasks.Task> action)
        {
            // ToList takes a snapshot first, so changes to the source while an action awaits do
            // not disturb the loop.
            foreach (var item in source.ToList())
                await action(item);
        }

        /// <summary>
        /// Adds each name of a comma-separated list of PascalCase field names ("Codigo, Nombre"),
        /// trimmed, that the list does not hold yet.
        /// </summary>
        public static void LoadFromPascalCase(this List<string> campos, string nombres)
        {
            // Contains is case-sensitive and empty entries are dropped: "Codigo,,codigo" adds both
            // names.
            foreach (var nombre in nombres.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
                if (!campos.Contains(nombre))
                    campos.Add(nombre);
        }
    }
}
