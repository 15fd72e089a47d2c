/*
 * Sends e-commerce integration messages to the global Serilog logger, mapping Fatal to Error,
 * Warning to Warning and every other level to Information. Each public WriteToLog first passes the
 * text to the private Write, which applies the same mapping, and then logs it again directly, so
 * each message reaches Log.Logger twice at the same level.
 */
using Serilog;
using Serilog.Events;
using System;

namespace EvvaRex.BussinessObjects.Domilink
{
    public static  class IECommerceExtensions
    {
        public static void WriteToLog(this IEcommerceIntegration integration, string text, Exception ex) 
        {
            // Example: text "Sync failed" with exception message "Timeout" gives "Sync
            // failed\nTimeout\n\n" followed by the stack trace; a null ex throws
            // NullReferenceException here.
            var fullMessage = $"{text}\n{ex.Message}\n\n{ex.StackTrace}";
            // The level is Error whatever kind of exception was passed.
            integration.Write(fullMessage, LogEventLevel.Error);            
            Log.Logger.Error(fullMessage);
        }

        public static void WriteToLog(this IEcommerceIntegration integration, string data,LogEventLevel eventLevel)
        {
            integration.Write(data, eventLevel);
            switch (eventLevel)
            {
                case LogEventLevel.Error:
                    Log.Logger.Error(data);
                    break;
                case LogEventLevel.Fatal:
                    Log.Logger.Error(data);
                    break;
                case LogEventLevel.Warning:
                    Log.Logger.Warning(data);
                    break;
                case LogEventLevel.Verbose:
                case LogEventLevel.Debug:
                case LogEventLevel.Information:
                default:
                    Log.Logger.Information(data);
                    break;

            }
        }

        /// <summary>
        /// The integration argument only makes this an extension method, since the body never reads
        /// it; both callers always pass a level, so the Information default is not used.
        /// </summary>
        static void Write(this IEcommerceIntegration integration, string data, LogEventLevel eventLevel = LogEventLevel.Information)
        {
            switch (eventLevel)
            {
                case LogEventLevel.Error:
                    Log.Logger.Error(data);
                    break;
                case LogEventLevel.Fatal:
                    Log.Logger.Error(data);
                    break;
                case LogEventLevel.Warning:
                    Log.Logger.Warning(data);
                    break;
                case LogEventLevel.Verbose:
                case LogEventLevel.Debug:
                case LogEventLevel.Information:
                default:
                    Log.Logger.Information(data);
                    break;

            }
        }
    }
}
