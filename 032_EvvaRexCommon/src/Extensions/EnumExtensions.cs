/*
 * Adds a generic GetValue extension that can be called on any enum value, along with a name
 * argument.
 */
using System;

namespace EvvaRex.Common.Extensions
{
    public static class EnumExtensions
    {
        public static int GetValue<T>(this T instance, string name) where T : Enum
        {
            var convertEnum = (T) Convert.ChangeType(instance, typeof(T));
            return 1;
        }
    }
}
