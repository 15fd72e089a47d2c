/*
 * Exception raised when the application services server cannot be reached; ApiFuncs.GetAPIService
 * throws it once its stackCounter argument goes past 10, and the message includes the server URL.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Runtime.Serialization.Json;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public class ApiConnectException : Exception
    {
        public ApiConnectException()
            : base()
        {
        }
        public ApiConnectException(string message)
           : base(message)
        {
        }

        public ApiConnectException(string message, Exception inner)
           : base(message, inner)
        {
        }
    }
}
