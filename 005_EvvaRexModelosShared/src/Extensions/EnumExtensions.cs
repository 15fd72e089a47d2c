/*
 * Turns the values of an enum type into lists of key and description pairs, or into one delimited
 * string of their numeric ids. Enum.GetValues supplies the values and no state is kept between
 * calls.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// T is unconstrained and each value is unboxed as int, so T must be an int-backed enum.
        /// Each description is the member name passed through UpperSeparatedToSpaceSeparated.
        /// </summary>
        public static List<IntEnumList> GetEnumList<T>()
        {
            var lstRet = new List<IntEnumList>();
            var values = Enum.GetValues(typeof(T));
            foreach (int val in values)
            {
                lstRet.Add(new IntEnumList()
                {
                    Key = val,
                    Descripcion = Enum.GetName(typeof(T), val).UpperSeparatedToSpaceSeparated()
                });
            }

            return lstRet;
        }

        /// <summary>
        /// The argument only fixes T. Descriptions are the plain member names, and Convert.ToInt32
        /// also accepts other underlying types.
        /// </summary>
        public static List<IntEnumList> GetEnumList<T>(this T myEnum) where T : System.Enum
        {
            var lstRet = new List<IntEnumList>();
            var values = Enum.GetValues(typeof(T));
            foreach (T val in values)
            {
                lstRet.Add(new IntEnumList()
                {
                    Key = Convert.ToInt32(val),
                    Descripcion = $"{val}"
                });
            }

            return lstRet;
        }

        /// <summary>
        /// Retorna una lista los IDs de los enums como string separado por un caracter, enclozando o no cada valor
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="myEnum"></param>
        /// <param name="enclose"></param>
        /// <param name="enclosChar"></param>
        /// <param name="listSeparator"></param>
        /// <returns></returns>
        public static string GetEnumIdsAsString<T>(this T myEnum, bool enclose = false, string enclosChar = "'", string listSeparator = ",")
        {
            var lst = new List<string>();

            var values = Enum.GetValues(typeof(T));
            // Numbers are written here, not names.
            foreach (int value in values)
                lst.Add($"{value}");

            return ListExtensions.StringListToString(lst, enclose, enclosChar, listSeparator, false);
        }
    }
}
