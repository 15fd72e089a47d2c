/*
 * Builds one text from an exception: the prior text, each inner exception's message from outermost
 * inward, the exception's own message, then its stack trace.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public static class ExceptionTools
    {
        public static string ExceptionFormat(string priorText = "", Exception e = null)
        {
            string InnerMessage = "";
            string Message = "";

            if (e != null)
            {
                Message = e.Message;

                Exception Inner = e.InnerException;
                while (Inner != null)
                {
                    InnerMessage += String.Format("\n{0}", Inner.Message);
                    Inner = Inner.InnerException;
                }
            }

            string stackTrace = string.Empty;
            if (e != null) stackTrace = e.StackTrace;
            // With e null only the prior text and empty lines remain.
            return String.Format("{0}\n{1}\n{2}\n\n{3}", priorText, InnerMessage, Message, stackTrace);
        }
    }
}
