/*
 * Builds one diagnostic string from an exception: the prior text, every inner message down the
 * chain, then the outer message and the stack trace.
 */
using System;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class ExceptionExtensions
    {
        public static string ExceptionFormat(this Exception e, string priorText)
        {
            var innerException = "";
            string stackTrace;

            var message = e?.Message;

            var inner = e?.InnerException;
            while (inner != null)
            {
                innerException += string.Format("\n{0}", inner.Message);
                inner = inner.InnerException;
            }
            stackTrace = string.Empty;
            if (e != null) stackTrace = e.StackTrace;
            // Inner messages come before the outer one; a null exception leaves only the prior
            // text and the line breaks.
            return string.Format("{0}\n{1}\n{2}\n\n{3}", priorText, innerException, message, stackTrace);
        }
    }
}
