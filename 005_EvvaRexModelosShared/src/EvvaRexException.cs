/*
 * Application exception whose two-argument constructor builds its message from a leading text
 * followed by every message and stack trace in the wrapped exception chain. The same text-building
 * is available to callers through ExceptionFormat.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace EvvaRex.Modelos.Shared
{
    [Serializable()]
    public class EvvaRexException : Exception
    {
        public EvvaRexException(string texto) : base(texto) { }

        public EvvaRexException(string texto, Exception e) : base(ExceptionFormat(texto ,e), e) { }

        /// <summary>
        /// Returns the prior text alone when e is null, and an empty string when both are empty.
        /// </summary>
        public static string ExceptionFormat(string priorText = "", Exception e = null)
        {
            var sb = new StringBuilder();

            if (!string.IsNullOrEmpty(priorText))
                sb.AppendLine(priorText);

            if (e == null)
                return sb.ToString();

            AppendExceptionText(e, ref sb);

            return sb.ToString();
        }

        /// <summary>
        /// Walks the chain depth first, so inner messages and stack traces are written before the
        /// outer stack trace. Aggregates are flattened, so each leaf exception is appended once.
        /// </summary>
        private static void AppendExceptionText(Exception ex, ref StringBuilder sb)
        {
            if (!string.IsNullOrWhiteSpace(ex.Message))
                sb.AppendLine(ex.Message);
            if (ex is AggregateException agg)
            {
                foreach (var ii in agg.Flatten().InnerExceptions)
                    AppendExceptionText(ii, ref sb);
            }
            else if(ex.InnerException != null)
            {
                AppendExceptionText(ex.InnerException, ref sb);
            }

            if(!string.IsNullOrWhiteSpace(ex.StackTrace))
            {
                sb.AppendLine();
                sb.AppendLine(ex.StackTrace);
            }
        }

    }
}
