using System;
using System.Globalization;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// A value as the documents and statements write it. Null stands for "no format values" where
    /// an error message takes them.
    /// </summary>
    public class EvvaRexValue
    {
        public static readonly object[] Null = null;

        public EvvaRexValue(object value) { Value = value; }
        public object Value { get; }

        /// <summary>
        /// The date as ISO 8601 yyyy-MM-dd; null when the value is no date.
        /// </summary>
        public string ToDateISO() => Value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null;

        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    public static class EvvaRexValueExtensions
    {
        public static EvvaRexValue EvvaRexValue(this DateTime value) => new EvvaRexValue(value);
    }
}
